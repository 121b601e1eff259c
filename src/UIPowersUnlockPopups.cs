/*
 * Shows one unlock popup when a power reaches its unlock level. On Start it listens to
 * UIGeneralTechnology's power-upgrade signal. On a matching upgrade it picks the configured data
 * by power index and instantiates the popup prefab. It keeps the technology window locked until
 * that popup's close signal clears the lock.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIGeneralTechnology))]
public class UIPowersUnlockPopups : MonoBehaviour {
	public UnlockGenericData[] powerPopups;

	UIGeneralTechnology uiGeneralTechnology;
	Dictionary<UnitType, UnlockGenericData[]> popupTable;
	const string POPUP_UNLOCK_PREFAB = "UI/CanvasUnlockedPower";
	const int POWER_UNLOCK_LEVEL = 1;
	UnlockGenericData currentData;

	GameObject popupPrefab;

	// Use this for initialization
	void Start () 
	{
		uiGeneralTechnology = this.GetComponent<UIGeneralTechnology>();
        uiGeneralTechnology.onPowerUpgrade.AddCallback(TryShowPopup);

		popupPrefab = Resources.Load<GameObject>(POPUP_UNLOCK_PREFAB);
	}

	void TryShowPopup(PowerUpgrade data)
	{
		// Only the upgrade to level 1 triggers a popup; powerIndex is used directly as an index
		// into powerPopups, so it must be in range.
		if(data.level == POWER_UNLOCK_LEVEL)
		{
			currentData = powerPopups[data.powerIndex];
			TryShowUnlockPopup();
		}
	}

	void TryShowUnlockPopup ()
	{
		uiGeneralTechnology.lockWindow = true;
		GameObject instance = Instantiate(popupPrefab);
		UIUnlockPopupGeneric popup = instance.GetComponent<UIUnlockPopupGeneric>();
		popup.data = currentData;
        popup.onClosePopup.AddSingleCallback(OnPopupClose);
	}

	void OnPopupClose ()
	{
		uiGeneralTechnology.lockWindow = false;
		currentData = null;
	}

    void OnDestroy()
    {
        uiGeneralTechnology.onPowerUpgrade.RemoveCallback(TryShowPopup);
    }
}
