/*
 * Shows the star rating for one wave. SetPoint clears every star and then runs a coroutine on the
 * shared routine runner. For the current wave it waits 1 s and fills the stars one by one, each
 * with its animation for 0.5 s; otherwise it fills them at once. It can then show the chest effect
 * and move the season battle popup to the next wave.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using VellaDor.Zombie.Common;
using DG.Tweening;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Service;

namespace VellaDor.Zombie.UI
{
	[System.Serializable]
	public class WaveStars
	{
		public List<tk2dSprite> stars;
		public List<GameObject> anims;
		public GameObject gameObject;
		public GameObject effectChest;


		public void SetPoint(int point, bool isCurrent, bool isSetNextWave = false, bool isSetEffectChest = false, bool isChangeWaveWithReward = false)
		{
			stars.DoForEach(e => e.SetSprite("star_0"));
			ServiceLocator.Get<SignalManager>().routineRunner.StartCoroutine(ShowEffect(point, isCurrent, isSetNextWave, isSetEffectChest, isChangeWaveWithReward));
		}

		private IEnumerator ShowEffect(int point, bool isCurrent, bool isSetNextWave, bool isSetEffectChest, bool isChangeWaveWithReward)
		{
			if (isCurrent)
				yield return new WaitForSeconds(1f);
			// point must not exceed the number of entries in stars or anims, since both lists are
			// indexed by i.
			for (int i = 0; i < point; i++)
			{
				if (isCurrent)
				{
					anims[i].SetActive(true);
					yield return new WaitForSeconds(.5f);
				}
				else
				{
					anims[i].SetActive(false);
				}
				stars[i].SetSprite("star_1");
			}
			// Switches off every played animation once the stars are filled, leaving only the
			// filled sprites.
			for (int i = 0; i < point; i++)
			{
				anims[i].SetActive(false);
			}
			if (isSetEffectChest)
			{
				yield return new WaitForSeconds(.5f);
				effectChest.SetActive(true);
			}
			else
			{
				effectChest.SetActive(false);
			}

			if (isSetNextWave)
			{
				yield return new WaitForSeconds(.5f);
				// The third MoveToChooseWave argument is true only when the wave change comes
				// without a reward; the target is always currentChooseWave + 1.
				if (!isChangeWaveWithReward)
				{
					ServiceLocator.Get<SeasonBattlePopupMediator>().MoveToChooseWave(ServiceLocator.Get<SignalManager>().playerData.Detail.currentChooseWave + 1, false, true);
				}
				else
				{
					ServiceLocator.Get<SeasonBattlePopupMediator>().MoveToChooseWave(ServiceLocator.Get<SignalManager>().playerData.Detail.currentChooseWave + 1, false, false);

				}

				// Calls the popup's scroll handler with a new scroll area object after the move.
				ServiceLocator.Get<SeasonBattlePopupMediator>().OnScroll(new tk2dUIScrollableArea());
			}
		}
	}
}
