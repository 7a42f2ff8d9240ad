using System.Linq;
using DG.Tweening;
using I2.Loc;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the bonus-gift wheel as GamePopup.BattleBonusGift. Each opening grants one free
	/// spin (diamonCost 0, and the shared close buttons wait for it); later spins cost
	/// DiamondCostPerSpin diamonds. A spin dispatches DoSpinAfterBattle and OnGetBattleBonusGift,
	/// turns the wheel (isSpinning meanwhile) to a gift of the BattleBonusGifts sheet drawn by its
	/// rate, grants it and ends with OnGotBattleBonusGift. Closing the wheel ends the battle.
	/// </summary>
	public class BattleBonusGiftPopupMediator : EventMediator, IPopupView
	{
		public const int DiamondCostPerSpin = 10;
		public const float SpinTime = 3f;

		public bool isSpinning;
		public int diamonCost = DiamondCostPerSpin;

		[Inject]
		public BattleBonusGiftPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<BattleBonusGiftPopupMediator> (this);
			popupController.PopupDict.Add (GamePopup.BattleBonusGift, this);
			gameObject.SetActive (false);
			view.btnDoSpin.OnClick += DoSpin;
		}

		void DoSpin ()
		{
			if (isSpinning || playerData.Detail.diamond < diamonCost) {
				return;
			}
			if (diamonCost > 0) {
				changeDiamondSignal.Dispatch (-diamonCost);
				dispatcher.Dispatch (GameEvent.LuckyWheelAfterBattleByDiamond, diamonCost);
			}
			isSpinning = true;
			dispatcher.Dispatch (GameEvent.DoSpinAfterBattle);
			dispatcher.Dispatch (GameEvent.OnGetBattleBonusGift);
			BattleBonusGiftsRawData[] gifts = Resources.Load<BattleBonusGifts> (BattlePrefabName.BATTLE_BONUS_GIFT_DATA).dataArray;
			float roll = Random.value * gifts.Sum (g => g.Rate);
			int landed = 0;
			while (landed < gifts.Length - 1 && (roll -= gifts [landed].Rate) >= 0) {
				landed++;
			}
			view.wheel.DOLocalRotate (new Vector3 (0, 0, 1080 + landed * 360f / gifts.Length), SpinTime, RotateMode.WorldAxisAdd)
				.SetEase (Ease.OutCubic)
				.OnComplete (() => {
					isSpinning = false;
					SetCost (DiamondCostPerSpin);
					Grant (gifts [landed].BATTLEBONUSREWARDTYPE);
					dispatcher.Dispatch (GameEvent.OnGotBattleBonusGift);
				});
		}

		/// <summary>
		/// Gas is the battle's gas once more; a toolbox is one toolbox.
		/// </summary>
		void Grant (BattleBonusRewardType gift)
		{
			if (gift == BattleBonusRewardType.Gas) {
				changeGasSignal.Dispatch (ServiceLocator.Get<IBattleGameBridge> ().TotalGas, false);
			} else {
				changeToolboxSignal.Dispatch (1);
			}
		}

		void SetCost (int cost)
		{
			diamonCost = cost;
			view.lbDiamondCost.text = cost == 0 ? ScriptLocalization.Get ("TID_TEXT_FREE") : cost.ToString ();
		}

		public void Open ()
		{
			isSpinning = false;
			SetCost (0);
			gameObject.SetActive (true);
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
			ServiceLocator.Get<IBattleGameBridge> ().BattleEnd ();
		}

		public GamePopup Name {
			get {
				return GamePopup.BattleBonusGift;
			}
		}
	}
}
