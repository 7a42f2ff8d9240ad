/*
 * Lays out one wave in the season wave strip and chooses its look from the player's season
 * progress. Init places the element at x = (waveNum - 1) * 15, resets it to the small unselected
 * layout, then branches on how the wave compares with currentSeasonWave and currentChooseWave.
 * Stars come from seasonWaveStar, the claimed state from listTotalRewards and the reward card from
 * the wave's DirectWaveRewardsRawData row. InitAgain and InitAgainWithReward redraw the same wave
 * later with isSetPoint false; the latter also runs the isSetIconCheck step. All elements read the
 * static playerData, which has to be assigned before any Init.
 */
using tk2dGridLayout;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;
using VellaDor.Database.Google;
using I2.Loc;
using VellaDor.Zombie.Battle;
using Ara;
using VellaDor.Zombie.CommonEffect;
using UnityEngine;
using VellaDor.Zombie.Gameplay;

namespace VellaDor.Zombie.UI
{
	public class WaveElementView : View
	{
		public tk2dSprite baseSprite;
		public tk2dTextMesh waveText;
		public tk2dTextMesh curWaveText;
		public tk2dUIItem btnWave;
		public tk2dUIItem btnReward;
		public WaveStars starObj;
		public GameObject starView;
		public GameObject btnYeallow;
		public GameObject yeallowGlow;
		public int waveNum;
		public int star;
		public GameObject iconOk;
		public GameObject iconOkNoNeedAnim;
		public tk2dSprite iconCircle;
		public tk2dSprite iconYeallowCircle;

		public SeasonWaveRewardView seasonWaveReward;

		/// <summary>
		/// Layout constants for the small layout used by most waves and the big layout of the
		/// chosen wave; they are static, so every element shares them.
		/// </summary>
		private static Vector3 bigBasePos = new Vector3 (0 , -5.32f , 0);
		private static Vector3 smallBasePos = new Vector3 (0 , -6.537f , 0);
		private static float smallTextScale = 0.6f;
		private static float bigTextScale = 0.9f;
		private static Vector3 bigTextPos = new Vector3 (-0.62f , 1.96f , 0);
		private static Vector3 smallTextPos = new Vector3 (-0.32f , 1.244f , 0);

		private static Vector3 smallStarPos = new Vector3 (0 , -6.4f , 0);
		private static Vector3 yeallowBtnStarPos = new Vector3 (0 , 1.8f , 0);
		private static Vector3 bigStarPos = new Vector3 (-0.19f , -3.32f , 0);

		private static Vector3 currentRewardPos = new Vector3 (-0.33f , 1f , 0);
		private static Vector3 lockedRewardPos = new Vector3 (-0.06f , 0f , 0);
		private static Vector3 currentReadyRewardPos = new Vector3 (0 , 13.2f , 0);
		private static Vector3 lockedReadyRewardPos = new Vector3 (-0.06f , 0.5f , 0);

		private static Vector3 btnRewardShowPos = new Vector3 (0.15f , 5.56f , -1.5f);
		private static Vector3 btnRewardLockPos = new Vector3 (0.15f , 4.8f , -1.5f);

		private static Vector3 iconOkPos = new Vector3 (5.7f , 1.7f , 0);
		private static Vector3 iconOkAnimPos = new Vector3 (5.8f , 1.9f , 0);
		private static Vector3 effectChestPos = new Vector3 (-0.21f , -0.07f , 0);
		private static Vector3 scaleIconGreen = new Vector3 (1.1f , 1.1f , 1f);
		private static Vector3 scaleIconYeallow = new Vector3 (0.8f , 0.8f , 1f);

		/// <summary>
		/// Static and not injected, so all elements share one player data reference and Init throws
		/// until it is set.
		/// </summary>
		public static IPlayerData playerData;

		public WaveElementView ()
		{
		}

		public void InitAgain()
		{
			// Redraws the stored wave with isSetPoint false, which takes the branches that never
			// change isUpNewWave.
			Init (waveNum , false , false);
		}

		public void InitAgainWithReward()
		{
			Init (waveNum , false , true);
		}

		/// <summary>
		/// Wave numbers outside 1 to the configured maximum hide the element but still position it,
		/// so wave 0 sits at x -15.
		/// </summary>
		public void Init(int waveNum , bool isSetPoint = true , bool isSetIconCheck = false)
		{
			this.waveNum = waveNum;
			if (waveNum < 1 || waveNum > ConfigReader.ReadSeasonBattleMaxWave()) 
			{
				this.gameObject.SetActive (false);
				this.transform.localPosition = new Vector3 ((waveNum - 1) * 15 , 0 ,0);
				return;
			}
			// Every call first resets the element to the small, unselected layout with no check
			// marks. It also moves the stars and reward card back under the base sprite's parent,
			// because earlier calls may have reparented them under the yellow button or enlarged
			// the text.
			this.gameObject.SetActive (true);
			iconYeallowCircle.gameObject.SetActive (false);
			yeallowGlow.SetActive (false);
			btnReward.enabled = false;
			baseSprite.gameObject.SetActive (true);
			iconOk.SetActive (false);
			starView.transform.SetParent (baseSprite.transform.parent);
			seasonWaveReward.transform.SetParent (baseSprite.transform.parent);
			baseSprite.transform.localPosition = smallBasePos;
			waveText.scale = Vector3.one * smallTextScale;
			waveText.transform.localPosition = smallTextPos;
			starObj.gameObject.transform.localPosition = smallStarPos;
			starObj.effectChest.transform.SetParent (btnReward.gameObject.transform);
			starObj.effectChest.transform.localPosition = effectChestPos;
			starObj.effectChest.SetActive (false);
			iconOk.transform.localPosition = iconOkPos;
			iconOkNoNeedAnim.SetActive (false);

			// Each wave sits 15 units right of the previous one: wave 1 at 0, wave 4 at 45.
			this.transform.localPosition = new Vector3 (waveNum * 15 - 15 , 0 , 0);

			// A null row means the wave has no direct reward, and its card is hidden.
			DirectWaveRewardsRawData directwaveRewardData = ConfigReader.ReadDirectWaveRewardsData (waveNum);
			if (directwaveRewardData == null) 
			{
				seasonWaveReward.gameObject.SetActive (false);
			}
			else 
			{
				seasonWaveReward.gameObject.SetActive (true);
			}

			waveText.text = waveNum.ToString ();
			curWaveText.text = waveNum.ToString ();
			// For finished waves, seasonWaveStar is read at waveNum - 1, so the list needs an
			// entry for every wave below currentSeasonWave.
			if (waveNum < playerData.Detail.currentSeasonWave) 
			{
				if (isSetPoint) 
				{
					if (waveNum == playerData.Detail.currentChooseWave) 
					{
						// With isUpNewWave set, this branch handles the wave directly behind
						// currentSeasonWave; the flag is cleared here only when that wave has no
						// reward row.
						if (playerData.Detail.isUpNewWave && waveNum == playerData.Detail.currentSeasonWave - 1) 
						{
							if (directwaveRewardData == null) 
							{
								playerData.Detail.isUpNewWave = false;
								starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , true , false , false);
							} 
							else 
							{
								starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , true , true , true);
							}

						} 
						else if (playerData.Detail.isUpNewWave && waveNum == playerData.Detail.currentSeasonWave) 
						{
							playerData.Detail.isUpNewWave = false;
							Debug.Log ("playerData.Detail.seasonWaveStar [waveNum - 1] : " + playerData.Detail.seasonWaveStar [waveNum - 1].ToString ());
							starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , false , true , false);
						}
						else if (directwaveRewardData == null) 
						{
							starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , false , false , false);
						} 
						else if (waveNum < playerData.Detail.currentSeasonWave) 
						{
							// A wave counts as claimed if its number appears anywhere in
							// listTotalRewards; duplicates change nothing.
							bool isGetReward = false;
							for (int i = 0; i < playerData.Detail.listTotalRewards.Count; i++) 
							{
								if (playerData.Detail.listTotalRewards [i] == waveNum) 
								{
									isGetReward = true;
								}
							}
							if (isGetReward) 
							{
								starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , true , false , false);
							} 
							else 
							{
								starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , true , true , false);
							}
						}
						else 
						{
							starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , true , true , true , false);
						}
					} 
					else 
					{
						starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , false , false , false , false);
					}
				} 
				else 
				{
					if (directwaveRewardData != null && waveNum == playerData.Detail.currentChooseWave) 
					{
						bool isGetReward = false;
						for (int i = 0; i < playerData.Detail.listTotalRewards.Count; i++) 
						{
							if (playerData.Detail.listTotalRewards [i] == waveNum) 
							{
								isGetReward = true;
							}
						}
						if (isGetReward) 
						{
							starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , false , false , false , false);
						} 
						else 
						{
							starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , false , false , true , false);
							if (directwaveRewardData.Diamonds > 0) 
							{
								// For a diamond reward the chest particle colour is fully
								// transparent; otherwise it uses alpha 140 of 255.
								starObj.effectChest.GetComponent <ParticleSystem>().startColor = new Color (1 , 1 , 1 , 0);
							} 
							else 
							{
								starObj.effectChest.GetComponent <ParticleSystem>().startColor = new Color (1 , 1 , 1 , 140f/255f);
							}
						}
					}
					else 
					{
						starObj.SetPoint (playerData.Detail.seasonWaveStar [waveNum - 1] , false , false , false , false);
					}
				}
				starObj.gameObject.SetActive (true);
			} 
			else if (playerData.Detail.seasonWaveStar.Count == playerData.Detail.currentSeasonWave) 
			{
				if (isSetPoint) 
				{
					if (playerData.Detail.seasonWaveStar [playerData.Detail.currentSeasonWave - 1] > 0 && directwaveRewardData != null)
					{
						starObj.gameObject.SetActive (true);
						starObj.SetPoint (playerData.Detail.seasonWaveStar [playerData.Detail.currentSeasonWave - 1] , true , false , true , false);
					} 
					else 
					{
						starObj.gameObject.SetActive (false);
					}
				} 
				else 
				{
					if (playerData.Detail.seasonWaveStar [playerData.Detail.currentSeasonWave - 1] > 0 && directwaveRewardData != null
						&& playerData.Detail.currentChooseWave == playerData.Detail.currentSeasonWave)
					{
						starObj.effectChest.SetActive (true);
					}
				}
			}
			else 
			{
				starObj.gameObject.SetActive (false);
			}

			// The base sprite first shows locked or finished by position; the chosen-wave branches
			// below may overwrite it.
			if (waveNum > playerData.Detail.currentSeasonWave) 
			{
				baseSprite.SetSprite ("wave_locked");
				if (directwaveRewardData != null) 
				{
					seasonWaveReward.Init (directwaveRewardData , false , false);
					seasonWaveReward.transform.localPosition = lockedRewardPos;
				}
			} 
			else if (waveNum < playerData.Detail.currentSeasonWave) 
			{
				baseSprite.SetSprite ("wave_finished");
				if (directwaveRewardData != null) 
				{
					seasonWaveReward.gameObject.SetActive (true);
				}
				else 
				{
					seasonWaveReward.gameObject.SetActive (false);
				}
			}

			// The chosen wave that is also the current season wave gets the big layout with a
			// yellow circle, and its base sprite is hidden.
			if (waveNum == playerData.Detail.currentChooseWave && waveNum == playerData.Detail.currentSeasonWave) 
			{
				baseSprite.SetSprite ("wave_current");
				baseSprite.transform.localPosition = bigBasePos;
				waveText.scale = Vector3.one * bigTextScale;
				yeallowGlow.SetActive (true);
				iconCircle.SetSprite ("YeallowCircle");
				iconCircle.scale = scaleIconYeallow;
				baseSprite.gameObject.SetActive (false);
				waveText.transform.localPosition = bigTextPos;
				// When the star list count equals the chosen wave, this wave already has a star
				// entry. In that case a reward row moves with the stars under the yellow button,
				// and the reward button is enabled.
				if (playerData.Detail.seasonWaveStar.Count == playerData.Detail.currentChooseWave) 
				{
					if (directwaveRewardData != null) 
					{
						starView.transform.SetParent (btnYeallow.transform);
						seasonWaveReward.transform.SetParent (btnYeallow.transform);
						starView.transform.localPosition = yeallowBtnStarPos;
						if (directwaveRewardData.Diamonds > 0) 
						{
							starObj.effectChest.GetComponent <ParticleSystem> ().startColor = new Color (1 , 1 , 1 , 0);
						} 
						else 
						{
							starObj.effectChest.GetComponent <ParticleSystem> ().startColor = new Color (1 , 1 , 1 , 140f/255f);
						}
						btnReward.enabled = true;
						seasonWaveReward.transform.localPosition = currentReadyRewardPos;
					} 
				}
				else 
				{
					if (directwaveRewardData != null) 
					{
						seasonWaveReward.Init (directwaveRewardData , true , false);
						seasonWaveReward.transform.localPosition = currentRewardPos;
					}
				}
			} 
			else if (waveNum == playerData.Detail.currentChooseWave) 
			{
				baseSprite.SetSprite ("wave_current");
				baseSprite.transform.localPosition = bigBasePos;
				yeallowGlow.SetActive (true);
				iconCircle.SetSprite ("GreenCircle");
				iconCircle.scale = scaleIconGreen;
				baseSprite.gameObject.SetActive (false);
				starView.transform.SetParent (btnYeallow.transform);
				seasonWaveReward.transform.SetParent (btnYeallow.transform);
				starView.transform.localPosition = yeallowBtnStarPos;
				waveText.scale = Vector3.one * bigTextScale;
				waveText.transform.localPosition = bigTextPos;
				// For an earlier chosen wave, a claimed reward shows the green tint and the
				// no-animation check mark with the button disabled. An unclaimed one stays
				// collectable. A chosen wave beyond the current one hides its card.
				if (playerData.Detail.currentChooseWave < playerData.Detail.currentSeasonWave) 
				{
					if (directwaveRewardData != null) 
					{
						bool isGetReward = false;
						for (int i = 0; i < playerData.Detail.listTotalRewards.Count; i++) 
						{
							if (playerData.Detail.listTotalRewards [i] == waveNum) 
							{
								isGetReward = true;
							}
						}
						if (isGetReward) 
						{
							seasonWaveReward.Init (directwaveRewardData , false , true);
							iconOkNoNeedAnim.SetActive (true);
							btnReward.enabled = false;
						} 
						else 
						{
							seasonWaveReward.Init (directwaveRewardData , true, false);
							iconOkNoNeedAnim.SetActive (false);
							btnReward.enabled = true;
						}
						seasonWaveReward.transform.localPosition = currentReadyRewardPos;
					} 
				}
				else 
				{
					seasonWaveReward.gameObject.SetActive (false);
				}
			} 
			else if (waveNum == playerData.Detail.currentSeasonWave)
			{
				if (playerData.Detail.isUpEffectNewWave) 
				{
					baseSprite.SetSprite ("wave_locked");
					iconYeallowCircle.gameObject.SetActive (false);
				} 
				else 
				{
					baseSprite.SetSprite ("wave_finished");
					iconYeallowCircle.gameObject.SetActive (true);
				}
				baseSprite.transform.localPosition = smallBasePos;
				waveText.scale = Vector3.one * smallTextScale;
				waveText.transform.localPosition = smallTextPos;
				if (directwaveRewardData != null) 
				{
					seasonWaveReward.Init (directwaveRewardData , false , false);
					seasonWaveReward.transform.localPosition = lockedRewardPos;
				}
			}
			else 
			{
				if (directwaveRewardData != null) 
				{
					if (waveNum < playerData.Detail.currentSeasonWave)
					{
						bool isGetReward = false;
						for (int i = 0; i < playerData.Detail.listTotalRewards.Count; i++) 
						{
							if (playerData.Detail.listTotalRewards [i] == waveNum) 
							{
								isGetReward = true;
							}
						}
						if (isGetReward) 
						{
							seasonWaveReward.Init (directwaveRewardData , false , true);
							iconOkNoNeedAnim.SetActive (true);
						} 
						else 
						{
							seasonWaveReward.Init (directwaveRewardData , true , false);
							iconOkNoNeedAnim.SetActive (false);
						}
					}
					else 
					{
						seasonWaveReward.Init (directwaveRewardData , false , false);
					}
					// Any other wave keeps its chest effect under the star object, hidden, and its
					// reward button stays disabled.
					starObj.effectChest.transform.SetParent (starObj.gameObject.transform);
					starObj.effectChest.SetActive (false);
					btnReward.enabled = false;
					seasonWaveReward.transform.localPosition = lockedRewardPos;
				}
				else 
				{
					seasonWaveReward.gameObject.SetActive (false);
				}
				if (waveNum > playerData.Detail.currentSeasonWave) 
				{
					starObj.gameObject.SetActive (false);
				}
			}

			// After a claim, wave 100 and every wave except the one directly behind
			// currentSeasonWave redraw the reward card as claimed, disable the button and move
			// iconOk under the card at iconOkAnimPos. The wave behind currentSeasonWave keeps
			// iconOk at its reset place. iconOk is then shown in every case and the no-animation
			// mark hidden.
			if (isSetIconCheck) 
			{
				if (waveNum == 100) 
				{
					seasonWaveReward.Init (directwaveRewardData , false , true);
					btnReward.enabled = false;
					iconOk.transform.SetParent (seasonWaveReward.gameObject.transform);
					iconOk.transform.localPosition = iconOkAnimPos;
				}
				else if (waveNum != playerData.Detail.currentSeasonWave - 1) 
				{
					seasonWaveReward.Init (directwaveRewardData , false , true);
					btnReward.enabled = false;
					iconOk.transform.SetParent (seasonWaveReward.gameObject.transform);
					iconOk.transform.localPosition = iconOkAnimPos;
				}
				iconOk.SetActive (true);
				iconOkNoNeedAnim.SetActive (false);
				isSetIconCheck = false;
			}
		}
	}
}
