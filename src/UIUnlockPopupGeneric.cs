/*
 * Fills a popup from UnlockGenericData with localized texts and a sprite. When closed by the
 * accept button or Escape, it raises onClosePopup and destroys itself. Each instance registers
 * itself in StationInjector on Awake, so the injector returns the most recently created popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUnlockPopupGeneric : MonoBehaviour {
	[SerializeField]
	UnlockGenericData _data;
	/// <summary>
	/// Assigning data right after Instantiate fills the UI immediately. Start then fills it again
	/// from the same data, and also covers data set in the inspector.
	/// </summary>
	public UnlockGenericData data
	{
		get { return _data; }
		set { _data = value; SetupPopupData();}
	}

	public Text title;
	public Text nameText;
	public Text description;
	public Image image;
	public Button accept;
	public float canCloseTime = 1.5f;

	public StationSignal onClosePopup = new StationSignal();

	float closeTimer = 0;

    void Awake()
    {
        StationInjector.the.SetObject<UIUnlockPopupGeneric>(this);
    }

    // Use this for initialization
    void Start () {
		if(_data != null)
		{
			SetupPopupData();
		}

		accept.onClick.AddListener(ClosePopup);
	}

	/// <summary>
	/// A null or empty key deactivates that text's GameObject, and nothing here reactivates it. The
	/// sprite is assigned even when null.
	/// </summary>
	void SetupPopupData ()
	{
		bool titleIsValid = (_data.titleKey != null && _data.titleKey != string.Empty); 
		bool nameIsValid = (_data.nameKey != null && _data.nameKey != string.Empty); 
		bool descriptionIsValid = (_data.descriptionKey != null && _data.descriptionKey != string.Empty); 


		if(title != null)
		{
			if(titleIsValid)
			{
				title.text = I2.Loc.ScriptLocalization.Get(_data.titleKey);
			}
			else
			{
				title.gameObject.SetActive(false);
			}


		}
		
		if (nameText != null) 
		{
			if(nameIsValid)
			{
				nameText.text = I2.Loc.ScriptLocalization.Get(_data.nameKey);
			}
			else
			{
				nameText.gameObject.SetActive(false);
			}
		}
		
		if(description != null)
		{
			if(descriptionIsValid)
			{
				description.text = I2.Loc.ScriptLocalization.Get(_data.descriptionKey);
			}
			else
			{
				description.gameObject.SetActive(false);
			}
		}
		
		if(image != null)
		{
			image.sprite = _data.sprite;
		}
	}

	void LateUpdate () {
		// Unscaled time keeps the delay counting when Time.timeScale is zero. Escape closes only
		// after more than canCloseTime seconds, while the accept button works at once.
		closeTimer += Time.unscaledDeltaTime;
		if(Input.GetKeyDown(KeyCode.Escape) && closeTimer >  canCloseTime)
		{
			ClosePopup();
		}
	}

	void ClosePopup ()
	{
		onClosePopup.Dispatch();
		Destroy(gameObject);
	}

    void OnDestroy()
    {
        // A popup opened from this one's close listener has already taken the entry; keep it.
        if (StationInjector.the.InjectInstance<UIUnlockPopupGeneric>() == this)
            StationInjector.the.RemoveObject<UIUnlockPopupGeneric>();
    }
}
