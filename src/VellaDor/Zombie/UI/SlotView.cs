/*
 * Base for the two sale-offer preview slots. Init stores the offer, sets the clock and background
 * sprites, hooks the slot button and applies sold-out or normal styling against the subclass's
 * bought counter. A click makes this slot the PackView.slotView that the packs and the detail view
 * compare against, then opens the detail view. Subclasses must assign packView before calling
 * Init.
 */
namespace VellaDor.Zombie.UI
{
    using UnityEngine;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using System;

	public abstract class SlotView {
        public static SaleOffPopUpView popUpView;

		public tk2dTextMesh timeRemain;
		
		public tk2dSprite timeBackGround;
		
		public tk2dSprite backGroundSprite;
		
		public tk2dSprite getNowSprite;
		
		public tk2dUIItem btnSlot;
		
		public bool beenInit;
		
		public string timeRemainString;
		
		public VariableShopOfferItemRawData data;
	
		public PackView packView;

		public SlotView() {
			this.beenInit = false;
		}
		
		public abstract int GetBoughtTime();
		
		public virtual void BuySuccess()
		{
		}
		
		public virtual void Init(VariableShopOfferItemRawData data)
		{
			this.data = data;
			this.beenInit = true;
			this.timeBackGround.SetSprite(VariableShopStringValue.clockFrameSrite[data.TYPEOFPACK]);
			// The background sprite name is a format string filled in with the slot-1 room id.
			this.backGroundSprite.SetSprite(string.Format(VariableShopStringValue.smallPackBoxSprite[data.TYPEOFPACK], ServiceLocator.Get<IPlayerData>().OtherInfo.slot1RoomId.ToString()));
			this.btnSlot.OnClick += this.OnClick;
			this.SetStatus();
		}
		
		public void SetStatus()
		{
			if (this.GetBoughtTime() >= this.data.Avaiablebuytime) {
				this.SetGrayScale();
			}
			else {
				this.SetNormal();
			}
		}
		
		private void SetGrayScale()
		{
			popUpView.SetGrayScale(this.backGroundSprite);
			// Swaps in the sold-out icon with its own scale and offset; SetNormal restores both.
			this.getNowSprite.SetSprite("icon_soldOut");
			this.getNowSprite.scale = Vector3.one * 0.72f;
			this.getNowSprite.transform.localPosition = Vector3.up * -12.5f;
			this.packView.SetGrayScale();
		}
		
		private void SetNormal()
		{
			popUpView.SetNormal(this.backGroundSprite);
			this.getNowSprite.SetSprite("getnow");
			this.getNowSprite.scale = Vector3.one;
			this.getNowSprite.transform.localPosition = Vector3.up * -12.9f;
			this.packView.SetNormal();
		}
		
		public void SetTimeRemain(double timeRemain)
		{
			// The input is in days, and the small subtraction keeps exact values under each
			// boundary: 2.0 shows "1D 23H", 1.0 shows "23H" and 0.02 shows "28Min".
			TimeSpan time = TimeSpan.FromDays(timeRemain - 0.000001f);
			if (time.TotalDays > 1.0) {
				this.timeRemainString = string.Concat(new object[]
				{
					time.Days,
					"D ",
					time.Hours,
					"H"
				});
			}
			else {
				if (time.TotalHours > 1.0) {
					this.timeRemainString = time.Hours + "H";
				}
				else {
					this.timeRemainString = time.Minutes + "Min";
				}
			}
			this.timeRemain.text = this.timeRemainString;
		}
		
		private void OnClick()
		{
			// Set before the detail Init, which reads this slot's counter.
			PackView.slotView = this;
			ServiceLocator.Get<SaleOffPopUpMediator>().view.detailView.Init(this.data, this.timeRemainString);
			ServiceLocator.Get<SaleOffPopUpMediator>().view.DoOpenDetailView();
		}
	}
}
