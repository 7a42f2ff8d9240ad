/*
 * Shows a reward popup with a fading backdrop, firework, sound and localized message when reward
 * events arrive through the SignalManager dispatcher. Each handler starts ShowRewardingIE with a
 * reward type code and a value. That coroutine picks the reward graphic through rewardName, fills
 * in the text and schedules EnableMove. EnableMove flies a diamond or survivor icon toward its HUD
 * icon with a Rigidbody2D velocity. After one second DisableMove resets everything through Init
 * and clears the static OnRewarding flag. Tapping the backdrop closes the popup early, but only
 * while OnRewarding is false.
 */
#region Namespaces

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;
using VellaDor.Service;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
#endregion

public class RewardingPopup : MonoBehaviour {
	// gameobject
	public GameObject Firework;
	public tk2dTextMesh textRewarding;
	public GameObject popUp;

	public GameObject diamondMove;
	public GameObject survivorMove;

	public GameObject[] rewardGameObject;

	public GameObject[] clock;
	public GameObject[] diamond;

	private GameObject diamondIcon;
	private GameObject survivorIcon;

	public tk2dUIItem btnBackGround;
	public GameObject fadeBG;

	public tk2dTextMesh get1ToolBoxText;

	/// <summary>
	/// Maps reward type codes to indexes into rewardGameObject. EnableMove gives a flying icon only
	/// to index 2 (type 100, diamonds) and index 5 (type 1, survivor). ShowRewarding ignores types
	/// that are not keys here, but ShowRewardingIE throws KeyNotFoundException for them.
	/// </summary>
	private Dictionary<int, int> rewardName = new Dictionary<int, int>(); 
	/// <summary>
	/// Maps an hour count to a clock index. ShowRewardingIE looks up the reward value here for type
	/// 6 without a ContainsKey check, so only 4, 24 and 168 are handled.
	/// </summary>
	private Dictionary<int, int> clockSpriteDic = new Dictionary<int, int>();
	/// <summary>
	/// Maps a diamond amount to a diamond sprite index. Several amounts share one sprite, and
	/// amounts that are not keys fall back to the entry for 200.
	/// </summary>
	private Dictionary<int, int> diamondSpriteDic = new Dictionary<int, int>();
	private Dictionary<int, string> textRewardingDic = new Dictionary<int, string>(); 

	/// <summary>
	/// Local position each flying icon is reset to whenever EnableMove starts a move.
	/// </summary>
	private Vector3 starPosition = new Vector3 (0f, 15f, 0f);
	private Vector3 startScale = new Vector3 (0.27f, 0.27f, 0.27f);

	private Vector2 diamondMoveVector;
	private Vector2 survivorMoveVector;
	private float diamonDistance;
	private float survivorDistance;

	private Vector2 diamondVelocity;
	private Vector2 survivorVelocity;

	private Rigidbody2D survivorRig;
	private Rigidbody2D diamondRig;

	private BoxCollider fadeBoxCollider;

	private Animation popupAnim;

	private AudioSource rewardingSound;

	/// <summary>
	/// Static, so every instance shares it. WhileToNormal sets it to true and DisableMove clears
	/// it. While it is true, BGOnclick will not close the popup.
	/// </summary>
	public static bool OnRewarding = false;
	
	private int type;
	
	/// <summary>
	/// The localized strings are fetched once here, so they keep the language that was active at
	/// Awake. The HUD icons are found by scene object name, and EnableMove reads their transforms
	/// later.
	/// </summary>
	void Awake() {
		rewardName.Add(7, 0);
		rewardName.Add(6, 1);
		rewardName.Add(100, 2);
		rewardName.Add(8, 3);
		rewardName.Add(2, 4);
		rewardName.Add(1, 5);
		rewardName.Add(9, 6);
		rewardName.Add(101, 7);
		rewardName.Add(102, 8);

		textRewardingDic.Add(7, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_CARUPGRADED"));
		textRewardingDic.Add(6, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_HOURSPASSED"));
		textRewardingDic.Add(100, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_DIAMONDS"));
		textRewardingDic.Add(8, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_ALMIGHTYFINGER"));
		textRewardingDic.Add(2, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_PERMANENTPROFIT"));
		textRewardingDic.Add(1, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_SURVIVOR"));
		textRewardingDic.Add(9, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_3TOOLBOXES"));
		textRewardingDic.Add(101, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_1TOOLBOX"));
		textRewardingDic.Add(102, I2.Loc.ScriptLocalization.Get("TID_REWARDING_DESCRIPTION_1TOOLBOX"));

		clockSpriteDic.Add(4, 0);
		clockSpriteDic.Add(168, 1);
		clockSpriteDic.Add(24, 2);

		diamondSpriteDic.Add(10000, 0);
		diamondSpriteDic.Add(4000, 0);
		diamondSpriteDic.Add(1500, 1);
		diamondSpriteDic.Add(600, 2);
		diamondSpriteDic.Add(800, 2);
		diamondSpriteDic.Add(200, 3);

		btnBackGround.OnClick += BGOnclick;

		survivorRig = survivorMove.GetComponent<Rigidbody2D>();
		diamondRig = diamondMove.GetComponent<Rigidbody2D>();

		fadeBoxCollider = fadeBG.GetComponent<BoxCollider>();

		popupAnim = popUp.GetComponent<Animation>();

		diamondIcon = GameObject.Find("DiamondIcon");
		survivorIcon = GameObject.Find("smallSurvivorBtn");
	}

	/// <summary>
	/// Closing resets the visuals and plays the hide animation. Because Init cancels pending
	/// Invokes, DisableMove never runs for this popup.
	/// </summary>
	private void BGOnclick() {
		if(!OnRewarding) {
			Init();
			popupAnim.Play("PopUp_AnimDisable");
		}
	}

	void Start () {
		ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.RewardItem, ShowRewarding);
		ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.IAPService, ShowIAPRewarding);
		ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.GetOneToolBox, GetOneToolBox);
		ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.BuyOneToolBoxByGas, BuyOneToolBoxByGas);
		ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.ShowDiamondRewarding, ShowDiamondRewarding);
	}

	/// <summary>
	/// Shared reset step. CancelInvoke drops any pending EnableMove, DisableEfMove or DisableMove,
	/// so a reward started mid-animation restarts the timeline instead of being closed by the
	/// earlier reward's timers.
	/// </summary>
	void Init() {
		CancelInvoke();
		Firework.SetActive(false);
		fadeBoxCollider.enabled = false;
		fadeBG.transform.DoFadeIncludeChildren(0f, 0.5f);
		diamondMove.SetActive(false);
		survivorMove.SetActive(false);
		for(int i = 0; i < rewardGameObject.Length; i++) {
			rewardGameObject[i].SetActive(false);
		}
		ServiceLocator.Get<ISoundEngine>().StopSFX(rewardingSound);
	}

	/// <summary>
	/// Only this path waits for a quiet moment and claims OnRewarding. The other handlers show
	/// their popup immediately.
	/// </summary>
	public void GetOneToolBox(IEvent payLoad) {
		VellaDor.Zombie.GetOneToolBox getOneToolBox = (VellaDor.Zombie.GetOneToolBox)payLoad.data;

		get1ToolBoxText.text = getOneToolBox.name;

		StartCoroutine("WhileToNormal");
	}

	public void BuyOneToolBoxByGas(IEvent payLoad) {
		IEnumerator ie = ShowRewardingIE(102, 1f);
		StartCoroutine(ie);
	}

	/// <summary>
	/// Waits one frame, then polls every frame until no popup is open, the state is GAMEPLAY and no
	/// other reward holds the flag. It then claims the flag and shows type 101.
	/// </summary>
	private IEnumerator WhileToNormal() {
		yield return new WaitForEndOfFrame();

		while(ServiceLocator.Get<PopupController>().currentPopup != null || ServiceLocator.Get<GameGlobalState>().currentState != GameState.GAMEPLAY || OnRewarding) {
			yield return null;
		}

		OnRewarding = true;

		IEnumerator ie = ShowRewardingIE(101, 1.0f);
		StartCoroutine(ie);
	}
	
	public void ShowRewarding(IEvent payLoad) {
		ItemData ItemData = (ItemData)payLoad.data;
		int ItemType = (int)ItemData.ItemType;
		
		if (rewardName.ContainsKey (ItemType)) {
			// For a car upgrade the number shown is the car's current level, not the item's value.
			float value = ItemData.ItemValue;

			if(ItemData.ItemType == VellaDor.Zombie.Model.ItemType.CarUpgrade) {
				value = ServiceLocator.Get<SignalManager>().playerData.Car.Level;
			}

			IEnumerator ie = ShowRewardingIE (ItemType, value);
			StartCoroutine (ie);
		}
	}

	public void ShowIAPRewarding(IEvent payLoad) {
		IAPProduct IAPProduct = (IAPProduct)payLoad.data;
		int ItemType = IAPProduct.coin;

		// The product's coin count is shown as a diamond reward (type 100), so diamondSpriteDic
		// chooses the sprite.
		IEnumerator ie = ShowRewardingIE (100, IAPProduct.coin);
		StartCoroutine (ie);
	}

	private void ShowDiamondRewarding(IEvent payLoad) {
		int value = (int)payLoad.data;

		IEnumerator ie = ShowRewardingIE(100, value);
		StartCoroutine(ie);
	}

	private void InitClock() {
		for(int i = 0; i < clock.Length; i++) {
			clock[i].active = false;
		}
	}

	/// <summary>
	/// Init runs and popUp is hidden first. After one end-of-frame wait, the backdrop fades in and
	/// its collider is enabled before the popup reappears.
	/// </summary>
	private IEnumerator ShowRewardingIE(int type, float value) {
	
		Init();
		popUp.active = false;

		yield return new WaitForEndOfFrame();
		fadeBG.transform.DoFadeIncludeChildren(0.45f, 0.5f);
		fadeBoxCollider.enabled = true;

		popUp.active = true;

		float popupAnimSpeed = 1.0f;

		// Toolbox rewards (101, 102) play the popup animation at 2.33x speed and reach EnableMove
		// after 2 s. All other types wait 6 s.
		if(type == 101 || type == 102) {
			popupAnimSpeed = 2.33f;

			Invoke("EnableMove", 2.0f);
		}
		else {
			Invoke("EnableMove", 6.0f);
		}

		popupAnim["PopUp_Anim"].speed = popupAnimSpeed;
		popupAnim.Play("PopUp_Anim");

		rewardingSound = ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.Rewarding);

		if(type == 6) {
			InitClock();
			// The float hour count is cast to int for the lookup, so 24 shows clock[2].
			clock[clockSpriteDic[(int)value]].active = true;
		}
		else if(type == 100) {
			for(int i = 0; i < diamond.Length; i++) {
				diamond[i].SetActive(false);
			}

			// For example, 600 and 800 both select diamond[2]. An amount of 5000 is not a key, so
			// diamond[diamondSpriteDic[200]], which is diamond[3], is shown.
			if(diamondSpriteDic.ContainsKey((int)value)) {
				diamond[diamondSpriteDic[(int)value]].active = true;
			}
			else {
				diamond[diamondSpriteDic[200]].active = true;
			}
		}
	
		// Kept in a field because EnableMove runs later through Invoke and cannot take arguments.
		this.type = type;
		Firework.active = true;
		popUp.active = true;

		for (int i = 0; i < rewardGameObject.Length; i++) {
			rewardGameObject[i].SetActive(false);
		}

		rewardGameObject [rewardName [type]].active = true;

		string text = textRewardingDic[type];
		string sValue = value.ToString();

		// For survivors the number shown is the gain since previousSurvivor, formatted by
		// ZombieMath.ConvertToWackyString with 2 as its second argument, not the event's value.
		if(type == 1) {
			sValue = ZombieMath.ConvertToWackyString(ServiceLocator.Get<SignalManager>().playerData.Detail.survivor - ServiceLocator.Get<SignalManager>().playerData.Detail.previousSurvivor, 2);
		}

		// The localized template uses the literal token VALUE as its placeholder. For example, a
		// value of 4000f becomes "4000".
		text = text.Replace("VALUE", sValue);

		// This matches only when the placeholder became 168 and the template has HOURS in capitals
		// right after it.
		if(text.Contains("168 HOURS")) {
			text = text.Replace("168 HOURS", "7 DAYS");
		}

		textRewarding.text = text;
	}

	/// <summary>
	/// Velocity is distance times direction times speedRate, so the icon covers the whole distance
	/// in 1/speedRate = 0.5 s, when DisableEfMove stops it. For example, an icon 10 units away
	/// moves at 20 units/s and stops after 0.5 s at the target.
	/// </summary>
	private void EnableMove() {
		float speedRate = 2.0f;

		if (rewardName[type] == 2) {
			diamondMove.active = true;
			diamondMove.transform.localPosition = starPosition;

			diamondMoveVector = (Vector2)(diamondIcon.transform.position - diamondMove.transform.position).normalized;
			diamonDistance = Vector2.Distance((Vector2)diamondIcon.transform.position , (Vector2)diamondMove.transform.position);

			diamondVelocity = diamonDistance * diamondMoveVector * speedRate;

			diamondRig.velocity = diamondVelocity;

			Invoke("DisableEfMove", 1.0f / speedRate);
		}

		if (rewardName[type] == 5) {
			survivorMove.active = true;
			survivorMove.transform.localPosition = starPosition;

			survivorMoveVector = (Vector2)(survivorIcon.transform.position - survivorMove.transform.position).normalized;
			survivorDistance = Vector2.Distance((Vector2)survivorIcon.transform.position , (Vector2)survivorMove.transform.position);

			survivorVelocity = survivorDistance * survivorMoveVector * speedRate;

			survivorRig.velocity = survivorVelocity;

			Invoke("DisableEfMove", 1.0f / speedRate);
		}

		// The popup closes one second after EnableMove, whatever the reward type.
		Invoke("DisableMove", 1.0f);
	}

	private void DisableMove() {
		Init();
		popUp.SetActive (false);
		OnRewarding = false;
	}

	/// <summary>
	/// Stops both bodies because the same Invoke serves either icon. The icons stay visible until
	/// DisableMove's Init hides them.
	/// </summary>
	private void DisableEfMove() {
		diamondRig.velocity = Vector2.zero;
		survivorRig.velocity = Vector2.zero;
	}
}
