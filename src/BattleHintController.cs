/*
 * Shows a tutorial popup when no player unit has been spawned within battleHintTime seconds of a
 * wave starting, while battleHintEnabled is true. Turning the flag on subscribes to wave-start and
 * unit-spawn events. A wave start zeroes the timer, Update adds frame time to it, and at the limit
 * the unit spawn panel is brought to the front and the popup appears. A unit spawn stops the timer
 * and destroys any open popup. The controllers are resolved in Start, so setting the flag to true
 * before Start would use null references.
 */
using UnityEngine;

public class BattleHintController : MonoBehaviour {
	public const string PATH_POPUP = "Canvas/Tutorial/CanvasTutorial_2";
	public float battleHintTime = 5f;

	/// <summary>
	/// The value -1 means stopped, and Update counts only while the timer differs from it.
	/// </summary>
	private float hintTimer = -1f;
	private bool _battleHintEnabled;
	private GameObject currentPopup;

	private MainController mainController;
	private UpgradesController upgradesController;
	private UIController uiController;

	public bool battleHintEnabled {
		get { return _battleHintEnabled; }
		set {
			// Subscriptions change only when the value actually changes, so assigning true twice
			// does not register the callbacks twice.
			if(_battleHintEnabled != value){
			if(value){
				this.mainController.onWaveStart.AddCallback(OnWaveStart);
				this.upgradesController.onPlayerUnitSpawn.AddCallback(OnUnitSpawn);
			}else{
				this.mainController.onWaveStart.RemoveCallback(OnWaveStart, false);
				this.upgradesController.onPlayerUnitSpawn.RemoveCallback(OnUnitSpawn, false);
			}}
			_battleHintEnabled = value;
		}
	}

	void Awake(){
		StationInjector.the.SetObject<BattleHintController> (this);
	}
	void OnWaveStart(){
		hintTimer = 0f;
	}
	void OnUnitSpawn () {
		hintTimer = -1f;
		if(currentPopup != null)
			Destroy (currentPopup);
	}
	// Use this for initialization
	void Start () {
		this.mainController = StationInjector.the.InjectInstance<MainController> ();
		this.upgradesController = StationInjector.the.InjectInstance<UpgradesController>();
		this.uiController = StationInjector.the.InjectInstance<UIController> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (_battleHintEnabled && hintTimer != -1f) {
			hintTimer += Time.deltaTime;
			if(hintTimer >= battleHintTime){
				CanvasFrontlineUtil.SendUIInstanceToFront(uiController.unitSpawnPanel, true);
				CreatePopup();				
				// Setting the timer back to -1 shows the popup once per wave start; with 5 seconds
				// it fires after about 5 seconds and not again.
				hintTimer = -1f;
			}
		}
	}

	void CreatePopup(){
		currentPopup = GameObject.Instantiate (Resources.Load(PATH_POPUP) as GameObject);


	}

	void OnDestroy(){
		StationInjector.the.RemoveObject<BattleHintController> (false);
	}
}
