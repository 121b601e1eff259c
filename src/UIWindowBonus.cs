/*
 * Runs the bonus window. While it is open, the units technology window cannot be closed. It plays
 * open and close sounds. On Escape or its close button it restores that flag, dispatches
 * onPopupClose and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWindowBonus : MonoBehaviour 
{	
	UIUnitsTechnology uiUnitsTechnology;
	SfxUIController sfxUiController;

	public StationSignal onPopupClose = new StationSignal();

	void Awake()
	{
		// UIUnitsTechnology and SfxUIController must already be registered in StationInjector when
		// this Awake runs.
		uiUnitsTechnology = StationInjector.the.InjectInstance<UIUnitsTechnology>();
		sfxUiController = StationInjector.the.InjectInstance<SfxUIController>();

		uiUnitsTechnology.closeAvailable = false;
		Canvas canvas = GetComponent<Canvas> ();
		canvas.sortingOrder += 1;
		canvas.sortingOrder -=1;
        StationInjector.the.SetObject<UIWindowBonus>(this);
    }

	void Start () {
        sfxUiController.PlaySound(SfxUI.WindowOpen);
    }

	void LateUpdate()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
            ButtonPressCloseWindow();
    }

	public void ButtonPressCloseWindow()
	{
		sfxUiController.PlaySound(SfxUI.ClickClose);
		uiUnitsTechnology.closeAvailable = true;
		onPopupClose.Dispatch();

		// Destrói a WindowUpgrade Bonus
		Destroy(this.gameObject);
	}

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<UIWindowBonus>();
    }
}
