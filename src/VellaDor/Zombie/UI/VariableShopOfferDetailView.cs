/*
 * Detail panel for the selected sale offer. InitPacks registers the seven pack views under the
 * detail role. Init is called from a slot click after PackView.slotView is set; it fills the time
 * text and the type-specific sprites, initialises the one pack view that matches the offer type,
 * then sets up the price and applies sold-out or normal styling. Sold out means the slot's bought
 * count has reached the offer's limit, which hides the buy button and shows the sold-out sprite.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using Vellador.TypeOfPackExtension;
    [Serializable]
    public class VariableShopOfferDetailView
    {
        public static SaleOffPopUpView popUpView;

        public WeaponDetailView weaponView;
        
        public FullBluePrintView fullBluePrintView;
        
        public BluePrintView bluePrintView;
        
        public StartedView startView;
        
        public DiamondDetailView diamondView;
        
        public LegendaryChestView legendaryChestView;
        
        public RareChestView rareChestView;

        public tk2dUIItem btnBuy;
        
        public tk2dUIItem btnBack;

        public tk2dTextMesh priceText;
        
        public tk2dTextMesh buyingTimeAvailable;

        public GameObject diamonIcon;
        
        public GameObject diamondIcon;

        public VariableShopOfferItemRawData data;

        public tk2dTextMesh timeRemainText;

        public tk2dSprite timeBackGround;
        
        public tk2dSprite detailFrame;

        public tk2dSprite detailBackGround;

        public WeaponData weaponData;

        public tk2dSprite soldOutPrite;

        /// <summary>
        /// Must run before any Init so that PackView.Init can hide the other detail packs; each
        /// call adds the seven views to the registry again.
        /// </summary>
        public void InitPacks()
        {
            this.weaponView.SetPackViewType(PackViewType.DetailPack);
            this.fullBluePrintView.SetPackViewType(PackViewType.DetailPack);
            this.bluePrintView.SetPackViewType(PackViewType.DetailPack);
            this.startView.SetPackViewType(PackViewType.DetailPack);
            this.diamondView.SetPackViewType(PackViewType.DetailPack);
            this.legendaryChestView.SetPackViewType(PackViewType.DetailPack);
            this.rareChestView.SetPackViewType(PackViewType.DetailPack);
        }

        public void Init(VariableShopOfferItemRawData data, string time)
        {
            this.data = data;
            timeRemainText.text = time;

            detailFrame.SetSprite(VariableShopStringValue.bigFrameSprite[data.TYPEOFPACK]);

            // The background sprite name is a format string filled in with the slot-1 room id, as
            // in the slot view.
            detailBackGround.SetSprite(string.Format(VariableShopStringValue.bigPackBoxSprite[data.TYPEOFPACK], ServiceLocator.Get<IPlayerData>().OtherInfo.slot1RoomId.ToString()));

            timeBackGround.SetSprite(VariableShopStringValue.clockFrameSrite[data.TYPEOFPACK]);
            
            // The first matching check wins; a type that matches none leaves the pack views as
            // they were.
            if (data.TYPEOFPACK.IsWeaponPack()) {
                weaponView.Init(data);
            } else if (data.TYPEOFPACK.IsFullBluePrintPack()) {
                fullBluePrintView.Init(data);
            } else if (data.TYPEOFPACK.IsBluePrintPack()) {
                bluePrintView.Init(data);
            } else if (data.TYPEOFPACK.IsStartedPack()) {
                this.startView.Init(data);
            } else if (data.TYPEOFPACK.IsDiamondPack()) {
                diamondView.Init(data);
            } else if (data.TYPEOFPACK.IsLegendaryChestPack()) {
                legendaryChestView.Init(data);
            } else if (data.TYPEOFPACK.IsRareChestPack()) {
                rareChestView.Init(data);
            }
            InitButtonBuy();
            SetStatus();
        }
        
        public void SetStatus()
        {
            // A limit of 2 with 2 bought grays the panel.
            if (PackView.slotView.GetBoughtTime() >= this.data.Avaiablebuytime) {
                SetGrayScale();
            } else {
                SetNormal();
            }
        }
        
        private void SetGrayScale()
        {

            popUpView.SetGrayScale(detailFrame);
            popUpView.SetGrayScale(detailBackGround);
            // The buy button is hidden while sold out; SetNormal shows it again.
            this.soldOutPrite.gameObject.SetActive(true);
            this.btnBuy.gameObject.SetActive(false);
        }
        
        private void SetNormal()
        {
            popUpView.SetNormal(detailFrame);
            popUpView.SetNormal(detailBackGround);
            this.soldOutPrite.gameObject.SetActive(false);
            this.btnBuy.gameObject.SetActive(true);
        }
        
        public void SetAvailableBuyingTime(string text)
        {
            buyingTimeAvailable.text = text;
        }
        
        public void InitButtonBuy()
        {
            PriceType priceType = data.PRICETYPE;

            // The price text comes from a table keyed by pack type for every price type, not from
            // Pricecost.
            priceText.text = VariableShopStringValue.priveOfIAPPack[data.TYPEOFPACK];
            switch (priceType)
            {
                case PriceType.Cash:
                    diamonIcon.SetActive(false);
                    priceText.color = Color.white;
                    break;
                // Any non-cash price shows the diamond icon, and the price turns red when the
                // player holds fewer diamonds than Pricecost, e.g. 50 held against a cost of 80.
                default:
                    diamonIcon.SetActive(true);
                    if (ServiceLocator.Get<SignalManager>().playerData.Detail.diamond >= data.Pricecost)
                    {
                        priceText.color = Color.white;
                    }
                    else
                    {
                        priceText.color = Color.red;
                    }
                    break;
            }
        }
    }
}
