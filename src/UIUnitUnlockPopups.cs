/*
 * Shows a chain of unlock popups when a unit card reaches level 3. On Start it maps each unit type
 * to its inspector array and listens to UIUnitsTechnology's upgrade signal. A level-3 upgrade
 * selects the data for the chosen card, and each entry of that data's unlocks array becomes a
 * separate popup. Each popup's close signal opens the next one. The technology window cannot be
 * closed while the chain runs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(UIUnitsTechnology))]
public class UIUnitUnlockPopups : MonoBehaviour {
	public UnlockGenericData[] swordPopups;
	public UnlockGenericData[] spearPopups;
	public UnlockGenericData[] rangedPopups;
	public UnlockGenericData[] mountedPopups;
	public UnlockGenericData[] siegePopups;
	public bool popupEnabled = true;

	UIUnitsTechnology uiUnitsTechnology;
	Dictionary<UnitType, UnlockGenericData[]> popupTable;
	UnlockGenericData currentData;
	int currentIndex;
	GameObject popupPrefab;

	const string POPUP_PREFAB_PATH = "UI/CanvasUnlockedGeneric";
	const int UNIT_MAX_LEVEL = 3;
	
	// Use this for initialization
	void Start () 
	{
		uiUnitsTechnology = this.GetComponent<UIUnitsTechnology>();
        uiUnitsTechnology.onUnitUpgrade.AddCallback(TryShowPopup);

		popupTable = new Dictionary<UnitType, UnlockGenericData[]>();
		popupTable.Add(UnitType.Sword, swordPopups);
		popupTable.Add(UnitType.Spear, spearPopups);
		popupTable.Add(UnitType.Archer, rangedPopups);
		popupTable.Add(UnitType.Mounted, mountedPopups);
		popupTable.Add(UnitType.Siege, siegePopups);
	
		popupPrefab = Resources.Load<GameObject>(POPUP_PREFAB_PATH);
	}

	void TryShowPopup (UnitUpgrade data)
	{
		if(popupEnabled && data.level == UNIT_MAX_LEVEL)
		{
			UnlockGenericData[] popups;
			popupTable.TryGetValue(data.type, out popups);
			// The selected entry itself is never shown; only the entries in its unlocks array
			// become popups.
			currentData = popups[data.cardSelected];
			currentIndex = 0;
			TryShowUnlockPopup();
		}
	}
	
	void TryShowUnlockPopup ()
	{
		// Example: with two unlocks, index 0 and then index 1 are shown in turn. The third call
		// finds index 2 equal to Length, restores closeAvailable and clears currentData. A null
		// unlocks array ends the chain at once.
		if(currentData.unlocks != null && currentIndex < currentData.unlocks.Length)
		{
			uiUnitsTechnology.closeAvailable = false;
			GameObject instance = Instantiate(popupPrefab);
			UIUnlockPopupGeneric popup = instance.GetComponent<UIUnlockPopupGeneric>();
			popup.data = currentData.unlocks[currentIndex];
			++currentIndex;
			popup.onClosePopup.AddSingleCallback(TryShowUnlockPopup);
		}
		else
		{
			uiUnitsTechnology.closeAvailable = true;
			currentData = null;
		}
	}

	public void PopupAvailable (Toggle toggle)
	{
		popupEnabled = toggle.isOn;
	}

    void OnDestroy()
    {
        uiUnitsTechnology.onUnitUpgrade.RemoveCallback(TryShowPopup);
    }
}
