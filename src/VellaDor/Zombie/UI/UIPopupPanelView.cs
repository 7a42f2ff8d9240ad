/*
 * Builds and runs the in-app purchase shop inside the popup panel. Awake activates every object in
 * uiPopup, creates one shop item per product that is not marked sale-off, and subscribes to store
 * initialisation so default prices can be replaced by localised ones. Start subscribes to purchase
 * outcomes. The overlay iAPfadeBG is faded in by CallIAP and faded out and deactivated when a
 * purchase succeeds or is discarded.
 */
using System;
using UnityEngine;
using VellaDor.Utils;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.Model;
using VellaDor.Service;
using UnityEngine.Purchasing;
using DG.Tweening;

namespace VellaDor.Zombie.UI {
    public class UIPopupPanelView : View
    {
        [SerializeField]
        List<GameObject> uiPopup;

        

        public tk2dSprite fadeBG;
        public tk2dSprite iAPfadeBG;
        public tk2dUIScrollableArea iapContent;

        /// <summary>
        /// Filled by GernerateIAPPack. While it is null, OnInitializationFinished skips the price
        /// update.
        /// </summary>
        List<IAPItem> IAPItemCollection;

        protected override void Awake()
        {


            for (int i = 0; i < uiPopup.Count; i++)
            {
                uiPopup[i].SetActive(true);
            }

            
            GernerateIAPPack();
            IAPService.OnInitializationFinished += OnInitializationFinished;
        }

        protected override void Start()
        {
            IAPService.OnPurchaseSucceed+=IAPService_OnPurchaseSucceed;
            IAPService.OnPurchaseDiscard += IAPService_OnPurchaseDiscard;
        }

        public void CallIAP()
        {
            iAPfadeBG.gameObject.SetActive(true);
            // Kills any running fade on the overlay without completing it, so a fade-out still in
            // progress cannot deactivate the overlay after this fade-in starts.
            iAPfadeBG.DOKill(false);
            iAPfadeBG.DOFade(1f, 0.6f);
        }

        void IAPService_OnPurchaseDiscard(string reason)
        {
            iAPfadeBG.DOFade(0f, 0.6f).OnComplete(() => iAPfadeBG.gameObject.SetActive(false));
        }

        void IAPService_OnPurchaseSucceed(IAPProduct product)
        {
            iAPfadeBG.DOFade(0f, 0.6f).OnComplete(() => iAPfadeBG.gameObject.SetActive(false));
        }


        public void GernerateIAPPack()
        {
            IAPItemCollection = new List<IAPItem>();

            // Product order and default prices come from the IAPConfig resource. Descriptions and
            // icons come from the item information resource and are matched by productID.
            IAPItemCollectionInformation iapItemCollection = JsonUtility.FromJson<IAPItemCollectionInformation>(Resources.Load<TextAsset>(ResourceConfig.IAPItemInformation).text);
            IAPConfiguration config = JsonUtility.FromJson<IAPConfiguration>(Resources.Load<TextAsset>("IAPConfig").text);
            UnityEngine.Object Template = Resources.Load(ResourceConfig.IAPTemplate);
            Transform IAPItemSpawner = iapContent.transform.FindChild("Content");

            tk2dUILayout firstLayout = null;
            tk2dUILayout lastLayout = null;

            for (int i = 0, size = config.products.Count; i < size; i++)
            { 
                if (config.products[i].saleoff)
                {
                    continue;
                }

                IAPProduct product = config.products[i];               
                GameObject item = Instantiate(Template, Vector3.zero, Quaternion.identity) as GameObject;
                item.transform.SetParent(IAPItemSpawner);
                // Position follows the config index, not the number of items made, so a skipped
                // product keeps its 18-unit slot. With product 1 skipped, products 0 and 2 sit at
                // x 0 and 36.
                item.transform.localPosition = new Vector3(i*18, -3.5f, 0);


                IAPItem itemComponent = item.GetComponent<IAPItem>();

                // Every shown product needs a matching entry here, because the lines below read
                // its fields.
                IAPItemUnitInformation iapItemUnit = iapItemCollection.itemCollection.Find(e=>e.productID==config.products[i].productID);
                IAPData data = new IAPData();
                data.description = iapItemUnit.description;
                data.productID = iapItemUnit.productID;
                data.icon = iapItemUnit.icon;
                data.price = config.products[i].defaultPrice;
                itemComponent.SetData(data);
                itemComponent.spIAPIcon.SetSprite(iapItemUnit.icon);

                // A productID containing bestvalue takes precedence over popular; any other
                // product hides its tag.
                if (itemComponent.data.productID.Contains("bestvalue"))
                {
                    Debugger.Log("Best Value");;
                    itemComponent.tagValue.SetSprite("tag_bestValue");

                }
                else if (itemComponent.data.productID.Contains("popular"))
                {
                    itemComponent.tagValue.SetSprite("tag_popular");
                }
                else
                {
                    itemComponent.tagValue.gameObject.SetActive(false);
                }

                if (firstLayout == null)
                {
                    firstLayout = item.GetComponent<tk2dUILayout>();
                }
                lastLayout = item.GetComponent<tk2dUILayout>();             
                IAPItemCollection.Add(itemComponent);

                
                
            }

            if(firstLayout!=null && lastLayout!=null)
            {
                // The scroll length spans from the first item's left bound to the last item's
                // right bound. With no items, the length is left as it was.
                iapContent.ContentLength = lastLayout.GetMaxBounds().x-firstLayout.GetMinBounds().x;
            }

            
        }

        /// <summary>
        /// The success flag is not read; prices update whenever items exist and the store
        /// controller is set.
        /// </summary>
        void OnInitializationFinished(bool success)
        {
            try
            {
                Product[] products;

                if (IAPItemCollection != null && ServiceLocator.Get<IAPService>().StoreController != null)
                {
                    products = ServiceLocator.Get<IAPService>().StoreController.products.all;


                    for (int i = 0,size=products.Length; i < size; i++)
                    {
                        Product product = products[i];
                        IAPItem item = IAPItemCollection.Find(e => e.data.productID == product.definition.id);
                        try
                        {
                            // Formats the localised price with up to two decimals and appends the
                            // currency code, so 2.00 in USD shows as 2USD and 1.99 shows as
                            // 1.99USD. A store product with no matching item throws here and is
                            // skipped, and the remaining products still update.
                            item.data.price = product.metadata.localizedPrice.ToString("0.##") + product.metadata.isoCurrencyCode;
                            item.SetPrice(item.data.price);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                Debugger.Log("IAP Exception : " + ex.Message);
            }
        }

    }
}
