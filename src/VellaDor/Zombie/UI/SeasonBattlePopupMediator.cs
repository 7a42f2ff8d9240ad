/*
 * Runs the season-battle popup. It registers itself with the popup controller and the service
 * locator, wires the view's buttons, and reacts to load and leaderboard events. Picking a wave
 * slides the scroll content 15 units per wave and refreshes the affected wave elements, while
 * OnScroll recycles a fixed pool so wave numbers run on in either direction. The rank button
 * either requests the leaderboard at once or first pushes the score, and pushUserDataSuccess then
 * requests it; loadLeaderboardSuccesss hands over to the ranking-tiers popup. Next, previous and
 * end-of-battle actions edit season progress in playerData and finish through pushItem(false),
 * which rebuilds the wave list.
 */
using System;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Tutorial;
using DG.Tweening;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	public class SeasonBattlePopupMediator : strange.extensions.mediation.impl.EventMediator, IPopupView
	{
		[Inject]
		public SeasonBattlePopupView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IBattleGameBridge battleBridge { get; set; }

		[Inject]
		public ITotalLeaderboardData totalLeaderboardData { get; set; }

		[Inject]
		public GetLeaderboardSignal getLeaderboardSignal { get; set; }

		[Inject]
		public PushLeaderboardSignal pushLeaderboardSignal { get; set; }

		/// <summary>
		/// Set to the countdown text when the rank screen opens; being static, it is shared by all
		/// instances and outlives this mediator.
		/// </summary>
		public static string currentTime;
		SeasonData currentSeasonData;
		int count = 0;
		/// <summary>
		/// Set by pushItem; when true, the next PushAllLeaderboardSuccess event fetches the
		/// leaderboard, so only pushes started from the rank button lead on to the rank screen.
		/// </summary>
		bool checkPushDataWhenEndBattle = false;
		UserData userData;

		public SeasonBattlePopupMediator()
		{
		}

		public override void OnRegister()
		{
			// Dictionary.Add throws if SeasonBattleReady is already registered, so this must run
			// only once per key.
			popupController.PopupDict.Add(GamePopup.SeasonBattleReady, this);
			
			// Other popups and this popup's own view reach the mediator through ServiceLocator;
			// the view's Apear sets it as the current popup.
			ServiceLocator.Set<SeasonBattlePopupMediator>(this);

			dispatcher.AddListener(GameEvent.LoadDataSuccess, OnLoadDataSuccess);
			dispatcher.AddListener(GameEvent.LoadingSuccess, loadLeaderboardSuccesss);
			dispatcher.AddListener(GameEvent.PushAllLeaderboardSuccess, pushUserDataSuccess);

			view.btnBack.OnClick += OnBack;
			view.btnSeasonRank.OnClick += OnSeasonRankClick;
			view.btnSeasonrule.OnClick += OnSeasonRuleClick;
			view.btnBattle.OnClick += this.Battle;
			Debug.Log("Text current time : " + currentTime);
			view.btnNextWave.gameObject.SetActive(false);
			view.btnPreviousWave.gameObject.SetActive(false);

			view.waveListScrollView.OnScroll += OnScroll;
		}
			
		public void OnLoadDataSuccess()
		{
			// Content spans 15 units per wave minus one wave's width, so wave 1 sits at offset 0
			// and the last wave at (max - 1) * 15; 100 waves gives 1485.
			view.waveListScrollView.ContentLength = ConfigReader.ReadSeasonBattleMaxWave() * 15 - 15;
			WaveElementView.playerData = playerData;
			// Builds the element pool only after config and player data have loaded, because
			// elements read the static playerData set just above.
			view.Init();
		}

		/// <summary>
		/// With check true the move always happens; otherwise waves of 100 or more are ignored, and
		/// isMove false only refreshes the target element without moving or changing the chosen
		/// wave.
		/// </summary>
		public void MoveToChooseWave(int waveNum, bool check = false, bool isMove = true)
		{
			playerData.Detail.isUpEffectNewWave = false;
			// Read before currentChooseWave changes so that the previously chosen element can be
			// refreshed afterwards.
			var currentWave = playerData.Detail.currentChooseWave;
			if (check)
			{
				// DOKill stops any slide still running, so two tweens never drive the same
				// transform.
				view.waveListScrollView.contentContainer.transform.DOKill();
				// Target X is -(waveNum - 1) * 15; wave 4 moves the content to -45, matching the
				// spacing used for ContentLength.
				view.waveListScrollView.contentContainer.transform.DOMoveX(-(waveNum - 1) * 15, 0.5f).SetEase(Ease.OutBack);
				playerData.Detail.currentChooseWave = waveNum;

				// The target wave must be one of the pooled elements, since the Find result is
				// used directly.
				view.listWaveElement.Find(e => e.waveNum == waveNum).InitAgain();
				var waveBefore = view.listWaveElement.Find(e => e.waveNum == currentWave);
				if (waveBefore != null)
				{
					waveBefore.InitAgain();
				}
			}
			else
			{
				if (waveNum < 100)
				{
					view.waveListScrollView.contentContainer.transform.DOKill();
					if (isMove)
					{
						view.waveListScrollView.contentContainer.transform.DOMoveX(-(waveNum - 1) * 15, 0.5f).SetEase(Ease.OutBack);
						playerData.Detail.currentChooseWave = waveNum;

						view.listWaveElement.Find(e => e.waveNum == waveNum).InitAgain();
						view.listWaveElement.Find(e => e.waveNum == currentWave)?.InitAgain();
					}
					else
					{
						view.listWaveElement.Find(e => e.waveNum == waveNum).InitAgain();
					}
				}
			}
			// The element for the current season wave is refreshed too, provided it is pooled and
			// below 100.
			if (view.listWaveElement.Find(e => e.waveNum == playerData.Detail.currentSeasonWave) != null && playerData.Detail.currentSeasonWave < 100)
			{
				view.listWaveElement.Find(e => e.waveNum == playerData.Detail.currentSeasonWave).InitAgain();
			}
		}

		/// <summary>
		/// Moves to waveNum only when the chosen wave was the one just before the current season
		/// wave and below 100. The previously chosen element, if pooled, is refreshed with its
		/// reward state.
		/// </summary>
		public void MoveToChooseWaveWithReward(int waveNum)
		{
			var currentWave = playerData.Detail.currentChooseWave;
			if (playerData.Detail.currentChooseWave == playerData.Detail.currentSeasonWave - 1 && playerData.Detail.currentChooseWave < 100)
			{
				view.waveListScrollView.contentContainer.transform.DOKill();
				view.waveListScrollView.contentContainer.transform.DOMoveX(-(waveNum - 1) * 15, 0.5f).SetEase(Ease.OutBack);
				playerData.Detail.currentChooseWave = waveNum;
				view.listWaveElement.Find(e => e.waveNum == waveNum).InitAgain();
			}
			view.listWaveElement.Find(e => e.waveNum == currentWave)?.InitAgainWithReward();
			if (view.listWaveElement.Find(e => e.waveNum == playerData.Detail.currentSeasonWave) != null)
			{
				view.listWaveElement.Find(e => e.waveNum == playerData.Detail.currentSeasonWave).InitAgain();
			}
		}

		/// <summary>
		/// Recycles the pool as it scrolls. While the front element is left of X -100, it moves to
		/// the back and takes the wave after the old last element; while the back element is right
		/// of X 100, it moves to the front. With the pool holding waves 1..10, the first element
		/// leaving becomes wave 11.
		/// </summary>
		public void OnScroll(tk2dUIScrollableArea obj)
		{
			while (view.listWaveElement[0].transform.position.x < -100f)
			{
				var temp = view.listWaveElement[0];
				view.listWaveElement.RemoveAt(0);
				view.listWaveElement.Add(temp);

				// After RemoveAt and Add, index Count - 2 holds the old last element.
				temp.Init(view.listWaveElement[view.listWaveElement.Count - 2].waveNum + 1);
			}
			while (view.listWaveElement[view.listWaveElement.Count - 1].transform.position.x > 100f)
			{
				var temp = view.listWaveElement[view.listWaveElement.Count - 1];
				view.listWaveElement.RemoveAt(view.listWaveElement.Count - 1);
				view.listWaveElement.Insert(0, temp);

				// After Insert at 0, index 1 holds the old first element.
				temp.Init(view.listWaveElement[1].waveNum - 1);
			}
		}

		public void OnSeasonRankClick()
		{
			// The spinner shows and the rank button stays disabled until loadLeaderboardSuccesss;
			// the leaderboard list is emptied so new results do not mix with old ones.
			view.loading.SetActive(true);
			playerData.Detail.checkLoadData = false;
			currentTime = view.txtTime.text;
			view.btnSeasonRank.enabled = false;
			playerData.Detail.checkLoadRewards = true;
			playerData.Detail.listUserLeaderBoard = new List<ScoreData>();
			// With no stars there is no score to push, so the leaderboard is requested directly.
			// Otherwise pushItem(true) pushes first and pushUserDataSuccess makes the request.
			if (this.getTotalStar() == 0)
			{
				this.getLeaderboardSignal.Dispatch(301, "down");
				return;
			}
			playerData.Detail.isPushScore = true;
			this.pushItem(true);
		}

		/// <summary>
		/// Unity calls this every frame; scaling by deltaTime turns the loading icon 500 degrees
		/// per second at any frame rate.
		/// </summary>
		void Update()
		{
			view.iconLoading.transform.Rotate(Vector3.forward, 500 * Time.deltaTime);
		}

		public void loadLeaderboardSuccesss()
		{
			// totalUser is lowered to the number of entries actually received, never raised.
			if (playerData.Detail.listUserLeaderBoard.Count < playerData.Detail.totalUser)
			{
				playerData.Detail.totalUser = playerData.Detail.listUserLeaderBoard.Count;
			}
			view.loading.SetActive(false);
			playerData.Detail.checkLoadData = true;
			view.Disapear();
			// RankingTiersPopupMediator must already be registered in ServiceLocator.
			ServiceLocator.Get<RankingTiersPopupMediator>().view.Apear();
			ServiceLocator.Get<RankingTiersPopupMediator>().ImportElement();
			ServiceLocator.Get<RankingTiersPopupMediator>().ImportTierElement();
		}

		public void pushUserDataSuccess()
		{
			if (checkPushDataWhenEndBattle)
			{
				this.getLeaderboardSignal.Dispatch(301, "down");
			}
		}

		public void pushItem(bool checkPushData)
		{
			// This flag decides whether the coming PushAllLeaderboardSuccess opens the rank
			// screen.
			this.checkPushDataWhenEndBattle = checkPushData;
			if (checkPushData)
			{
				this.pushLeaderboardSignal.Dispatch();
			}
			else
			{
				// The local path re-enables the buttons that OnNextWave, OnPreviousWave and
				// onEndBattle disabled, then renumbers the wave list.
				view.btnNextWave.enabled = true;
				view.btnPreviousWave.enabled = true;
				view.btnSeasonRank.enabled = true;
				view.InitCurrentWave();
			}
		}
		
		public void OnSeasonRuleClick()
		{
			view.DismissSeasonRule();
			view.btnBack.enabled = false;
			view.btnBattle.enabled = false;
			view.btnSeasonRank.enabled = false;
			view.btnSeasonrule.enabled = false;
			ServiceLocator.Get<SeasonRulePopupMediator>().view.Apear();
		}

		/// <summary>
		/// Sums the stars of every played wave; an empty list gives 0, which OnSeasonRankClick uses
		/// to skip the push.
		/// </summary>
		public int getTotalStar()
		{
			var num1 = playerData.Detail.seasonWaveStar.Count;
			var num2 = 0;
			for(int i = 0; i < num1; i+=1)
			{
				num2 += playerData.Detail.seasonWaveStar[i];
			}
			return num2;
		}

		/// <summary>
		/// Stops if config has no next wave or the player is already on wave 100. Adding one star
		/// record keeps seasonWaveStar.Count equal to currentSeasonWave - 1, the rule
		/// InitCurrentWave enforces.
		/// </summary>
		public void OnNextWave()
		{
			if (ConfigReader.ReadSeasonWaveConfig(playerData.Detail.currentSeasonWave + 1) == null)
			{
				return;
			}
			if (playerData.Detail.currentSeasonWave == 100) {
				return;
			}
			view.btnNextWave.enabled = false;
			view.btnPreviousWave.enabled = false;
			view.btnSeasonRank.enabled = false;
			playerData.Detail.checkLoadData = false;
			playerData.Detail.currentSeasonWave+=1;
			playerData.Detail.seasonWaveStar.Add(1);
			pushItem (false);
		}

		/// <summary>
		/// Undoes OnNextWave. It drops reward markers for the wave below, steps back one wave and
		/// removes the last star. A second star is removed only if Count still equals the new wave.
		/// Wave 5 with 4 stars becomes wave 4 with 3 stars.
		/// </summary>
		public void OnPreviousWave()
		{
			if (playerData.Detail.currentSeasonWave < 2) {
				return;
			}
			view.btnNextWave.enabled = false;
			view.btnPreviousWave.enabled = false;
			view.btnSeasonRank.enabled = false;
			playerData.Detail.checkLoadData = false;
			for(int i = 0; i < playerData.Detail.listTotalRewards.Count; i+=1)
			{
				if (playerData.Detail.listTotalRewards [i] == playerData.Detail.currentSeasonWave - 1) {
					playerData.Detail.listTotalRewards.RemoveAt (i);
				}
			}
			playerData.Detail.currentSeasonWave-=1;
			playerData.Detail.seasonWaveStar.RemoveAt(playerData.Detail.seasonWaveStar.Count - 1);
			if (playerData.Detail.seasonWaveStar.Count == playerData.Detail.currentSeasonWave) {
				playerData.Detail.seasonWaveStar.RemoveAt(playerData.Detail.seasonWaveStar.Count - 1);
			}
			pushItem (false);
		}

		public void onEndBattle()
		{
			// Locks the wave and rank buttons while data reloads and re-enables Battle, which
			// Battle() disabled.
			view.btnNextWave.enabled = false;
			view.btnPreviousWave.enabled = false;
			view.btnSeasonRank.enabled = false;
			playerData.Detail.checkLoadData = false;
			view.btnBattle.enabled = true;
			dispatcher.Dispatch (GameEvent.InGamePopupOpen);
			pushItem (false);
		}

		public void OnBack()
		{
			view.Disapear();
			ServiceLocator.Get<BattleModePopupMediator>().view.Apear(-70);
		}

		public void ShowNotification()
		{
			// Resetting the scale and killing older tweens makes repeated calls restart the
			// effect. The note shrinks to half size over 1.5 s and then hides; a separate upward
			// move starts after 2 s.
			view.note.GetComponent<tk2dTextMesh>().text = "You must complete lower levels\n to unlock this level";
			view.note.transform.position = new Vector2(0, 7);
			view.note.SetActive(true);
			view.note.transform.DOKill();
			view.note.transform.localScale = Vector3.one;
			view.note.transform.DOScale(Vector3.one * 0.5f, 1.5f).SetEase(Ease.InBack).OnComplete(() => view.note.SetActive(false));
			view.note.transform.DOLocalMoveY(12, 1f).SetDelay(2);
		}

		public void Battle()
		{
			// Disabling the button blocks repeat taps until onEndBattle turns it back on; the
			// static flag marks the coming battle as not a normal battle.
			view.btnBattle.enabled = false;
			BattleController.isNormalBattle = false;
			battleBridge.BattleStart();
		}

		public void Open()
		{
			gameObject.SetActive(true);
			PopupController.OpenWithAnimate(transform);
		}

		public void Close()
		{
			PopupController.CloseWithAnimate(transform);
		}
		public GamePopup Name => GamePopup.SeasonBattleReady;
	}
}
