/*
 * Shows one reward from an opened chest (a card, a diamond gain or toolbox counts) and animates it
 * in. Each Init method activates its panel, fills the labels with the totals from before the
 * reward, stops the earlier ShowContent coroutine and starts a new one. ShowContent waits for the
 * parent object's Animation to start and then finish before scaling the content in. When the
 * scale-in ends, a card runs a counting progress bar, while the diamond or toolbox panels count
 * their labels up to the player's current totals. All coroutines run on the injected routine
 * runner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VellaDor.Database.Google;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Model;
using VellaDor.Big;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Labels and progress bar for a card reward; Init fills them from the card data and the number
	/// of cards gained, and SetNew marks the card as new when it qualifies.
	/// </summary>
	[System.Serializable]
	public class CardChestReward
	{
		public tk2dSprite frame;
		public tk2dSprite icon;
		public tk2dTextMesh lbName;
		public tk2dTextMesh lbRarity;
		public tk2dTextMesh lbValue;
		public tk2dTextMesh lbLevel;
		public tk2dTextMesh cardQuantity;
		public tk2dUIProgressBar progressBar;
		public GameObject fullBar;
		public GameObject newItemLabel;
		public GameObject content;

		public IWeaponAndAbility data;
		private int value = 0;

		public void Init (IWeaponAndAbility data, int value)
		{
			this.data = data;
			this.value = value;
			// The frame sprite is looked up by rarity, and the icon sprite is named after the
			// card's Name.
			this.frame.SetSprite (DatabaseEnum.raritySprite [data.rarityType]);
			this.icon.SetSprite (data.Name);
			this.lbName.text = data.DisplayName;
			this.newItemLabel.SetActive (false);


			string rarity = "";
			// Common and Rare get their own word; every other rarity is shown as "legendary".
			switch (data.rarityType) {
			case RarityType.Common:
				rarity = "common";
				break;
			case RarityType.Rare:
				rarity = "rare";
				break;
			default:
				rarity = "legendary";
				break;
			}
			this.lbRarity.text = rarity + " item";
			this.lbValue.text = "+" + value;
			this.lbLevel.text = data.Level.ToString ();
		}

		public void SetNew ()
		{
			// The card counts as new when it is at level 1 and its whole card count equals what
			// this chest gave, so the player held none before. Example: Level 1, Cards 3, value 3
			// shows the label.
			if (data.Level == 1 && data.Cards == value) {
				// Commit rebuilds the name mesh so its renderer bounds match the new name before
				// the label is placed 4.5 units past the name's right edge.
				this.lbName.Commit ();
				float x = lbName.GetComponent<MeshRenderer> ().bounds.max.x;
				this.newItemLabel.SetActive (true);
				this.newItemLabel.transform.position = new Vector3 (x + 4.5f, 14, -1);
				// Earlier tweens on the label are killed and its scale is reset, so repeated calls
				// do not stack their punches.
				this.newItemLabel.transform.DOKill ();
				this.newItemLabel.transform.localScale = Vector3.one;
				this.newItemLabel.transform.DOPunchScale (Vector3.one * 0.2f, 4, 3, 0.3f);
			}
		}
	}

	/// <summary>
	/// The diamond panel; increaseValue keeps the gain so ShowContent can work out where the
	/// count-up starts.
	/// </summary>
	[System.Serializable]
	public class DiamondChestReward
	{
		public tk2dTextMesh lbValue;
		public tk2dTextMesh lbCcurrentDiamond;
		public int increaseValue;
		public GameObject content;

		public void Init (int value, BigDouble currentDiamond)
		{
			this.lbValue.text = "+" + value;
			this.lbCcurrentDiamond.text = ZombieMath.ConvertToWackyString (currentDiamond, 2);
		}
	}

	/// <summary>
	/// The toolbox panel; the two increase fields keep the gains so ShowContent can work out where
	/// each count-up starts.
	/// </summary>
	[System.Serializable]
	public class BluePrintChestReward
	{
		public tk2dTextMesh lbNormalValue;
		public tk2dTextMesh lbUniqueValue;
		public tk2dTextMesh lbCurrentNormal;
		public tk2dTextMesh lbCurrentUnique;
		public int increaseNormalValue;
		public int increaseUniqueValue;
		public GameObject uniqueObj, normalObj;
		public GameObject content;

		/// <summary>
		/// Both rows are shown at y -1.77 and 1.77. A row with zero gain is hidden and the other is
		/// centred at 0. If both gains are zero, both rows are hidden.
		/// </summary>
		public void Init (int normal, int unique, int currentNormal, int currentUnique)
		{
			normalObj.SetActive (true);
			normalObj.transform.localPosition = new Vector3(0, -1.77f, 0);
			uniqueObj.SetActive (true);
			uniqueObj.transform.localPosition = new Vector3(0, 1.77f, 0);
			this.lbNormalValue.text = normal.ToString ();
			this.lbUniqueValue.text = unique.ToString ();
			this.lbCurrentNormal.text = currentNormal.ToString ();
			this.lbCurrentUnique.text = currentUnique.ToString ();

			if (normal == 0) {
				normalObj.SetActive (false);
				uniqueObj.transform.localPosition = new Vector3(0, 0, 0);
			}

			if (unique == 0) {
				uniqueObj.SetActive (false);
				normalObj.transform.localPosition = new Vector3(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Holds the three reward panels and the routine runner. Its handles to running coroutines and
	/// tweens let the next Init call stop the work of the previous one.
	/// </summary>
	public class ChestRewardItemView : View
	{
		public CardChestReward card;
		public DiamondChestReward diamond;
		public BluePrintChestReward bluePrint;

		/// <summary>
		/// The mediator hides these four objects before each reward; ShowContent turns CardSpark
		/// back on once the parent animation ends.
		/// </summary>
		public GameObject CardObj;
		public GameObject DiamondObj;
		public GameObject BluePrintObj;
		public GameObject CardSpark;

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityCollection
		{
			get;
			set;
		}

		[Inject]
		public IRoutineRunner routineRunner
		{
			get;
			set;
		}

		[Inject]
		public IPlayerData playerData
		{
			get;
			set;
		}

		/// <summary>
		/// Kept so a later InitCard can stop the previous count-up, scale-in and bar tween.
		/// </summary>
		private IEnumerator progressBarIE;
		private IEnumerator showContentIE;
		private Tween tween;
		/// <summary>
		/// Only the most recently started count-up coroutine is held here.
		/// </summary>
		private IEnumerator increaseValue;

		public void InitCard (string name, int value)
		{
			this.CardObj.SetActive (true);
			// Looks up the card by name; the lines below use its rarity, level and Cards.
			IWeaponAndAbility data = this.weaponAndAbilityCollection.FindByName (name);
			card.Init (data, value);
			if (progressBarIE != null)
				routineRunner.StopCoroutine (progressBarIE);
			
			if (showContentIE != null)
				routineRunner.StopCoroutine (showContentIE);

			// Cards needed for the next level, read from config by rarity and then current level;
			// 0 means max level, which InitProgressBar handles on its own.
			int cardLevelToNextLevel = ConfigReader.ReadCardLevelData () [data.rarityType] [data.Level];
			// data.Cards already includes the reward, so this is the count before the chest: Cards
			// 12 with value 5 starts the bar at 7.
			int currentCard = data.Cards - value;
			if (tween != null)
				tween.Kill ();
			// setProgress true sets the fill and label scale at once to the value before the
			// reward; the count-up starts only after ShowContent ends.
			InitProgressBar (currentCard, cardLevelToNextLevel, card.cardQuantity, card.progressBar, card.fullBar, true);

			showContentIE = ShowContent  (card.content, data, value);
			routineRunner.StartCoroutine (showContentIE);
		}

		private IEnumerator IncreaseCard (IWeaponAndAbility data, int value, tk2dUIProgressBar progressBar, GameObject fullBar, tk2dTextMesh lbQuantity)
		{
			int cardLevelToNextLevel = ConfigReader.ReadCardLevelData () [data.rarityType] [data.Level];
			int currentValue = data.Cards - value;
			int endValue = data.Cards;

			// Under 10 cards the count takes 1 s; from 10 up it adds 0.1 s per card beyond 10,
			// capped at 0.5 s extra. Value 12 gives 1.2 s and value 30 gives 1.5 s.
			float duration;
			if (value < 10)
				duration = 1f;
			else
				duration = 1 + Mathf.Min(5, value - 10) * 0.1f;

			// Time between +1 steps, so the count ends in about duration: 12 cards over 1.2 s
			// gives 0.1 s per step.
			float timeSpace = duration / value;

			// The fill is tweened only when the player was below the threshold and the full marker
			// is hidden; the target is capped at 1, so going from 7 to 12 of 10 tweens to a full
			// bar.
			if (currentValue < cardLevelToNextLevel && fullBar.activeSelf == false) {
				tween = DOTween.To (() => {
					return progressBar.Value;
				}, x => progressBar.Value = x, Mathf.Min(endValue * 1f / cardLevelToNextLevel, 1), duration).SetEase (Ease.OutBack, 0.3f, 0.2f).SetDelay (0.1f);

			}

			// Counts the label one card at a time; without setProgress, InitProgressBar updates
			// only the text and swaps to the full marker once current reaches max.
			while (currentValue < endValue) {
				yield return new WaitForSeconds (timeSpace);
				currentValue++;
				this.InitProgressBar (currentValue, cardLevelToNextLevel, lbQuantity, progressBar, fullBar);
			}
		}

		private void InitProgressBar (int current, int max, tk2dTextMesh lbQuantity, tk2dUIProgressBar progressBar, GameObject fullBar,bool setProgress = false)
		{	
			// max 0 is max level: with setProgress the bar is replaced by the full marker and a
			// "Max Level" label; without it nothing changes, so the count-up leaves that label
			// alone.
			if (max == 0) {
				if (setProgress == true) {
					progressBar.slicedSpriteBar.gameObject.SetActive (false);
					fullBar.SetActive (true);
					lbQuantity.text = "Max Level";
					lbQuantity.scale = new Vector3 (0.35f, 0.35f, 1);
				}
				return;
			}

			if (setProgress == true) {
				progressBar.Value = 1f * current / max;
				lbQuantity.scale = new Vector3 (0.45f, 0.45f, 1);
			}
			lbQuantity.text = current + "/" + max;
			
			// At or above the threshold the bar gives way to the full marker, while the text still
			// shows values like "12/10".
			if (current >= max) {	
				progressBar.slicedSpriteBar.gameObject.SetActive (false);
				fullBar.SetActive (true);
				return;
			}

			progressBar.slicedSpriteBar.gameObject.SetActive (true);
			fullBar.SetActive (false);
		}

		public void InitDiamond (int value, BigDouble currentDiamond)
		{
			routineRunner.StopCoroutine ("IE");
			this.DiamondObj.SetActive (true);
			this.diamond.increaseValue = value;
			// currentDiamond already includes the gain, so the label first shows the total from
			// before it.
			this.diamond.Init (value, currentDiamond - value);

			if (showContentIE != null)
				routineRunner.StopCoroutine (showContentIE);

			showContentIE = ShowContent (diamond.content);
			routineRunner.StartCoroutine (showContentIE);
		}

		public void InitBluePrint (int normalBluePrint, int uniqueBluePrint)
		{
			routineRunner.StopCoroutine ("IE");
			this.BluePrintObj.SetActive (true);
			// Toolbox totals in playerData already include the gains, so the labels first show the
			// counts from before them.
			this.bluePrint.Init (normalBluePrint, uniqueBluePrint, playerData.Detail.toolbox - normalBluePrint, playerData.Detail.uniqueToolBox - uniqueBluePrint);
			bluePrint.increaseNormalValue = normalBluePrint;
			bluePrint.increaseUniqueValue = uniqueBluePrint;


			if (showContentIE != null)
				routineRunner.StopCoroutine (showContentIE);

			showContentIE = ShowContent (bluePrint.content);
			routineRunner.StartCoroutine (showContentIE);
		}

		private IEnumerator ShowContent (GameObject content, IWeaponAndAbility data = null, int value = 0)
		{
			float t = Time.time;
			content.SetActive (false);
			CardSpark.SetActive (false);
			// Content and spark are hidden. After 0.3 s the coroutine waits frame by frame for the
			// parent's Animation to start playing and then to stop; it keeps waiting until that
			// happens.
			yield return new WaitForSeconds (0.3f);
			while (!this.gameObject.transform.parent.gameObject.GetComponent<Animation> ().isPlaying)
				yield return null;
			
			while (this.gameObject.transform.parent.gameObject.GetComponent<Animation> ().isPlaying)
				yield return null;
			
			CardSpark.SetActive (true);
			content.SetActive (true);
			// The content is scaled up from zero over 0.46 s with an OutBack overshoot.
			content.transform.localScale = new Vector3 (0, 0, 0);
			content.transform.DOScale (new Vector3 (1, 1, 1), 0.46f).SetEase (Ease.OutBack).OnComplete (() => {
				// The card path runs only when card data was passed and is still the card shown.
				if (data != null && card.data == data) {
					card.SetNew ();
					progressBarIE = IncreaseCard (data, value, card.progressBar, card.fullBar, card.cardQuantity);
					routineRunner.StartCoroutine (progressBarIE);
				} else {
					// The panel is chosen by the name of the content's parent: "Diamond" counts
					// diamonds, and any other name counts both toolbox labels.
					if (content.transform.parent.name == "Diamond") {
						// Counts from the current total minus the gain up to the current total
						// over 0.6 s; this uses the BigDouble overload.
						increaseValue = IncreaseValue (0.6f, diamond.lbCcurrentDiamond, playerData.Detail.diamond - diamond.increaseValue, playerData.Detail.diamond);
						routineRunner.StartCoroutine (increaseValue);
					} else {
						increaseValue = IncreaseValue (0.6f, bluePrint.lbCurrentNormal, playerData.Detail.toolbox - bluePrint.increaseNormalValue, playerData.Detail.toolbox);
						routineRunner.StartCoroutine (increaseValue);

						increaseValue = IncreaseValue (0.6f, bluePrint.lbCurrentUnique, playerData.Detail.uniqueToolBox - bluePrint.increaseUniqueValue, playerData.Detail.uniqueToolBox);
						routineRunner.StartCoroutine (increaseValue);
					}
				}
			});
		}

		/// <summary>
		/// DOTween drives the captured startValue toward endValue over duration, while the loop
		/// copies it into the label every 0.02 s and writes the exact endValue at the end. If start
		/// already equals end, only the final write happens.
		/// </summary>
		private IEnumerator IncreaseValue (float duration, tk2dTextMesh text, int startValue, int endValue)
		{
			text.DOKill ();
			text.gameObject.transform.DOPunchScale (Vector3.one * 0.2f, 0.6f, 8, 5);
			DOTween.To (() => {
				return startValue;
			}, x => startValue = x, endValue, duration);

			while (endValue > startValue) {
				yield return new WaitForSeconds (0.02f);
				text.text = startValue.ToString ("D");
			}
			text.text = endValue.ToString ("D");
		}

		private IEnumerator IncreaseValue (float duration, tk2dTextMesh text, BigDouble startValue, BigDouble endValue)
		{
			text.DOKill ();
			text.gameObject.transform.DOPunchScale (Vector3.one * 0.2f, 0.6f, 8, 5);
			float timeSpace = 0.02f;

			// Steps manually: the gap is split into duration / 0.02 steps, so 0.6 s gives 30 steps
			// of one thirtieth each. The labels show rounded values, and the last write is the
			// exact endValue.
			BigDouble addSpace = (endValue - startValue) / (duration / timeSpace);
			while (endValue > startValue) {
				yield return new WaitForSeconds (timeSpace);
				text.text = ZombieMath.ConvertToWackyString (startValue.RoundSmall (200), 2);
				startValue += addSpace;
			}
			text.text = ZombieMath.ConvertToWackyString (endValue, 2);
		}
	}
}
