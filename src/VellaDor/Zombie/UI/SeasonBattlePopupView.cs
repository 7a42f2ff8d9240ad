/*
 * Holds the season-battle popup's widgets and show/hide animations, driven by
 * SeasonBattlePopupMediator. Init creates a pool of ten wave elements under the scroll content;
 * InitCurrentWave then brings the player's season progress into step and numbers the pool around
 * the chosen wave. Panels slide along X with DOTween, entering from ±70 to 0, and showing the
 * popup makes the mediator the current popup.
 */
using System;
using System.Collections.Generic;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie.Language;
using VellaDor.Zombie.Tutorial;
using DG.Tweening;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	public class SeasonBattlePopupView : strange.extensions.mediation.impl.View
	{
		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }
		public GameObject waveElementPrefab;
		public List<WaveElementView> listWaveElement;
		public tk2dUIScrollableArea waveListScrollView;
		public tk2dUIItem btnBack;
		public tk2dUIItem btnSeasonRank;
		public tk2dUIItem btnSeasonrule;
		public tk2dUIItem btnBattle;
		public tk2dTextMesh txtTime;
		public tk2dTextMesh txtHeader;
		public GameObject note;
		public GameObject loading;
		public tk2dSprite iconLoading;

		[NonSerialized]
		public GameObject currentReward;
		[NonSerialized]
		public GameObject nextReward;

		public tk2dUIItem btnNextWave;
		public tk2dUIItem btnPreviousWave;
			
		/// <summary>
		/// Called from OnLoadDataSuccess; each call adds ten more elements to the list.
		/// </summary>
		public void Init()
		{
			for (int i = 0; i < 10; i += 1)
			{
				var go = Instantiate<GameObject>(waveElementPrefab, waveListScrollView.contentContainer.transform);
				var script = go.GetComponent<WaveElementView>();
				listWaveElement.Add(script);
			}
		}

		/// <summary>
		/// A null rewardData hides the reward object instead of initialising it.
		/// </summary>
		private void SetReward(DirectWaveRewardsRawData rewardData, GameObject reward, bool isCurrent)
		{
			if(rewardData == null)
			{
				reward.SetActive(false);
				return;
			}
			reward.SetActive(true);
			reward.GetComponent<SeasonWaveRewardMediator>().view.Init(rewardData, isCurrent);
		}

		public void Disapear()
		{
			// Buttons are disabled before the slide so taps cannot land mid-animation; the object
			// snaps to X 0, slides to 70, and deactivates when the tween ends.
			btnBack.enabled = false;
			btnBattle.enabled = false;
			btnSeasonRank.enabled = false;
			btnSeasonrule.enabled = false;
			gameObject.transform.localPosition = new Vector3(0, 1.7f, 0);
			gameObject.transform.DOMoveX(70, 0.5f).SetEase(Ease.InBack).OnComplete(() => gameObject.SetActive(false));
		}

		/// <summary>
		/// Slides left to -70 without touching the buttons; the mediator disables them itself.
		/// </summary>
		public void DismissSeasonRule()
		{
			gameObject.transform.localPosition = new Vector3(0, 1.7f, 0);
			gameObject.transform.DOMoveX(-70, 0.5f).SetEase(Ease.InBack).OnComplete(() => gameObject.SetActive(false));
		}

		/// <summary>
		/// Reverses DismissSeasonRule: after a 0.5 s delay the panel enters from -70, with its
		/// buttons enabled again.
		/// </summary>
		public void ShowSeasonRule()
		{
			btnBack.enabled = true;
			btnBattle.enabled = true;
			btnSeasonRank.enabled = true;
			btnSeasonrule.enabled = true;
			gameObject.SetActive(true);
			gameObject.transform.localPosition = new Vector3(-70, 1.7f, 0);
			gameObject.transform.DOMoveX(0, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
			popupController.currentPopup = ServiceLocator.Get<SeasonBattlePopupMediator>();
		}

		public void Apear(bool checkSetCurrentWave = true)
		{
			#region newPlayer
			// A player whose name is still the placeholder "empty" is prompted for a name as well.
			if (playerData.Detail.playerName == "empty")
			{
				ServiceLocator.Get<IGameStory>().ShowStory(StoryName.EnterPlayerNameRequest);
				ServiceLocator.Get<PlayerNameRequestMediator>().view.Apear();
			}
			#endregion
			playerData.Detail.isChangeVer = false;
			txtTime.text = BattleModePopupMediator.currentTime;
			txtHeader.text = playerData.Detail.seasonNameHeader;
			gameObject.transform.localPosition = new Vector3(70, 1.7f, 0);
			gameObject.transform.localScale = Vector3.one;
			// Activation happens in OnStart, so the panel stays hidden through the 0.5 s delay.
			// Passing false skips rebuilding the wave list.
			gameObject.transform.DOMoveX(0, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f).OnStart(() => gameObject.SetActive(true));
			popupController.currentPopup = ServiceLocator.Get<SeasonBattlePopupMediator>();
			if (checkSetCurrentWave == true)
			{
				InitCurrentWave();
			}
		}

		public void InitCurrentWave()
		{
			btnBack.enabled = true;
			btnBattle.enabled = true;
			btnSeasonRank.enabled = true;
			btnSeasonrule.enabled = true;
			Debug.Log("playerData.Detail.seasonWaveStar.Count : " + playerData.Detail.seasonWaveStar.Count);
			Debug.Log("(playerData.Detail.currentChooseWave : " + playerData.Detail.currentChooseWave);
			Debug.Log("(playerData.Detail.currentSeasonWave : " + playerData.Detail.currentSeasonWave);
			// Forces currentSeasonWave to one past the number of star records whenever they are
			// out of step; 7 stars gives wave 8.
			if (playerData.Detail.seasonWaveStar.Count >= playerData.Detail.currentSeasonWave || playerData.Detail.seasonWaveStar.Count + 1 < playerData.Detail.currentSeasonWave)
			{
				playerData.Detail.currentSeasonWave = playerData.Detail.seasonWaveStar.Count + 1;
			}
			// The chosen wave is clamped to at most the current season wave and at most 100.
			if (playerData.Detail.currentChooseWave > playerData.Detail.currentSeasonWave)
			{
				playerData.Detail.currentChooseWave = playerData.Detail.currentSeasonWave;
			}
			if (playerData.Detail.currentChooseWave > 100)
			{
				playerData.Detail.currentChooseWave = 100;
			}
			for (int i = 0; i < listWaveElement.Count; i += 1)
			{
				// Element i shows wave currentChooseWave + i - 5, so the chosen wave sits at index
				// 5 and the content offset brings it into view; chosen wave 3 gives waves -2 to 7.
				listWaveElement[i].Init(playerData.Detail.currentChooseWave + i - 5, true, false);
				waveListScrollView.contentContainer.transform.localPosition = new Vector3(-(playerData.Detail.currentChooseWave - 1) * 15, 0, 0);
			}
		}
	}
}
