/*
 * Fills one wave's reward card from a DirectWaveRewardsRawData row. Each of the three reward rows
 * hides its own object when the row has no reward of its kind. Otherwise it sets its text, and its
 * icon where it has one, and the base Init shows the object. SeasonWaveRewardView runs all three
 * rows and then styles the frame for the current wave and for a claimed reward.
 */
using tk2dGridLayout;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;
using VellaDor.Database.Google;
using System;
using I2.Loc;
using VellaDor.Zombie.Battle;
using Ara;
using VellaDor.Zombie.CommonEffect;
using UnityEngine;
using VellaDor.Zombie.Gameplay;

namespace VellaDor.Zombie.UI
{
	public class SeasonDirectWaveReward
	{
		public GameObject obj;
		public tk2dTextMesh value;
		public tk2dSprite icon;

		public virtual void Init(DirectWaveRewardsRawData data)
		{
			obj.SetActive (true);
		}
	}

	[Serializable]
	public class DiamondReward : SeasonDirectWaveReward
	{
		public override void Init (DirectWaveRewardsRawData data)
		{
			if (data.Diamonds == 0) 
			{
				obj.SetActive (false);
				return;
			}
			value.text = data.Diamonds.ToString ();
			base.Init (data);
		}
	}

	[Serializable]
	public class ChestReward : SeasonDirectWaveReward
	{
		/// <summary>
		/// Only one chest kind is shown, checked in the order common, rare, legendary. A row with 0
		/// common and 2 rare chests shows the rare icon and 2.
		/// </summary>
		public override void Init (DirectWaveRewardsRawData data)
		{
			if (data.Commonchest > 0)
			{
				icon.SetSprite ("chest_common_glow");
				value.text = data.Commonchest.ToString ();
			} 
			else if(data.Rarechest > 0)
			{
				icon.SetSprite ("chest_rare_glow");
				value.text = data.Rarechest.ToString ();
			}
			else if(data.Legendarychest > 0)
			{
				icon.SetSprite ("chest_legendary_glow");
				value.text = data.Legendarychest.ToString ();
			}
			else
			{
				obj.SetActive (false);
				return;
			}
			base.Init (data);
		}
	}

	[Serializable]
	public class CardReward : SeasonDirectWaveReward
	{
		public override void Init (DirectWaveRewardsRawData data)
		{			
			if (data.Specificcardammount == 0)
			{
				obj.SetActive (false);
				return;
			}
			base.Init (data);
			value.text = data.Specificcardammount.ToString ();
			// The card id from the data is used directly as the sprite name.
			icon.SetSprite (data.Specificcardid);
		}
	}

	public class SeasonWaveRewardView : View
	{
		public DiamondReward diamond;
		public ChestReward chest;
		public CardReward card;

		public tk2dSprite frameSprite;

		[Inject] public IPlayerData playerData { get; set; }
		[Inject] public OpenMultiChestsSignal openMultiChestSignal { get; set; }
		public void Init(DirectWaveRewardsRawData data , bool isCurrent , bool isSetIconCheck = false)
		{
			diamond.Init (data);
			chest.Init (data);
			card.Init (data);

			if (!isCurrent)
			{
				frameSprite.SetSprite ("reward_0");
			} 
			else 
			{
				frameSprite.SetSprite ("reward_1");
			}

			// A claimed reward tints the frame green (RGB 36, 234, 82 over 255). Otherwise the
			// frame is reset to plain white, which clears any earlier tint.
			if (isSetIconCheck) 
			{
				frameSprite.color = new Color (36f/255f , 234f/255f , 82f/255f , 1f);
			} 
			else 
			{
				frameSprite.color = new Color (1f , 1f , 1f , 1f);
			}
		}

		/// <summary>
		/// Refreshes only the three reward rows, leaving the frame sprite and tint as they were.
		/// </summary>
		public void InitData(DirectWaveRewardsRawData data)
		{
			diamond.Init (data);
			chest.Init (data);
			card.Init (data);
		}
	}
}
