/*
 * Holds the sale-off popup's sprite collections and sub-views and switches between its preview and
 * detail screens. Its constructor stores this instance in static popUpView fields of PackView,
 * SlotView, VariableShopOfferDetailView and WeaponSmallView, so those classes reach the popup
 * without a reference passed in. The most recently constructed view replaces any earlier one. The
 * mediator drives it through InitPack, InitSlot and the two screen switches.
 */
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Zombie.Common;
using DG.Tweening;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class SaleOffPopUpView : View
	{

		[SerializeField]
		tk2dSpriteCollectionData normalCollection;
		[SerializeField]
		tk2dSpriteCollectionData normalCollection2;
		[SerializeField]
		tk2dSpriteCollectionData grayScaleCollection;
		[SerializeField]
		tk2dSpriteCollectionData grayScaleCollection2;
		[SerializeField]
		tk2dSpriteCollectionData normalWeaponCollection;
		[SerializeField]
		tk2dSpriteCollectionData GrayScaleWeaponCollection;

		public VariableShopOfferPreviewView previewView;
		public VariableShopOfferDetailView detailView;
		public GameObject previewViewObj;
		public GameObject detailViewObj;

		public tk2dUIItem btnGoToNextDay;
		public tk2dUIItem btnDailyReward;
		public tk2dTextMesh typeOfPlayerText;

		public SaleOffPopUpView() : base ()
		{
			PackView.popUpView = this;
			SlotView.popUpView = this;
			VariableShopOfferDetailView.popUpView = this;
			WeaponSmallView.popUpView = this;
		}

		/// <summary>
		/// Swaps each of the three normal collections for its grayscale pair and refreshes the
		/// material. A sprite using none of them is left untouched.
		/// </summary>
		public void SetGrayScale (tk2dBaseSprite sprite)
		{
			if (sprite.UsesSpriteCollection (normalCollection)) {
				sprite.Collection = grayScaleCollection;
				sprite.RefreshMaterial ();
			}

			if (sprite.UsesSpriteCollection (normalCollection2)) {
				sprite.Collection = grayScaleCollection2;
				sprite.RefreshMaterial ();
			}
			if (sprite.UsesSpriteCollection (normalWeaponCollection)) {
				sprite.Collection = GrayScaleWeaponCollection;
				sprite.RefreshMaterial ();
			}
		}

		/// <summary>
		/// Reverses SetGrayScale, mapping each grayscale collection back to its normal pair.
		/// </summary>
		public void SetNormal (tk2dBaseSprite sprite)
		{
			if (sprite.UsesSpriteCollection (grayScaleCollection)) {
				sprite.Collection = normalCollection;
				sprite.RefreshMaterial ();
			}

			if (sprite.UsesSpriteCollection (grayScaleCollection2)) {
				sprite.Collection = normalCollection2;
				sprite.RefreshMaterial ();
			}
			if (sprite.UsesSpriteCollection (GrayScaleWeaponCollection)) {
				sprite.Collection = normalWeaponCollection;
				sprite.RefreshMaterial ();
			}
		}

		public void InitSlot (VariableShopOfferItemRawData data, SlotView slot)
		{
			slot.Init (data);
		}

		/// <summary>
		/// Builds the packs of the detail view and of both preview slots; the mediator calls it
		/// once on register.
		/// </summary>
		public void InitPack ()
		{
			detailView.InitPacks ();
			previewView.slot1View.InitPacks ();
			previewView.slot2View.InitPacks ();
		}

		/// <summary>
		/// The two screens are shown one at a time; each switch hides the other object.
		/// </summary>
		public void DoOpenDetailView ()
		{
			previewViewObj.SetActive (false);
			detailViewObj.SetActive (true);
		}

		public void DoOpenPreviewView ()
		{
			previewViewObj.SetActive (true);
			detailViewObj.SetActive (false);
		}

	}
}
