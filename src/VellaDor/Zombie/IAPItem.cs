/*
 * Shows one store product and buys it on tap. SetData stores the record and fills the price,
 * localized description and icon; Awake wires the button, and a click hands the stored product id
 * to IAPService, so SetData has to run before the first tap.
 */
using UnityEngine;

namespace VellaDor.Zombie
{
    public class IAPItem : MonoBehaviour
    {

        public tk2dTextMesh lbPrice;
        public tk2dTextMesh lbDescription;
        public tk2dSprite spIAPIcon;

        public IAPData data;
        public tk2dSprite tagValue;
        public tk2dUIItem btnItem;

        public void SetData(IAPData data)
        {
            this.data = data;
            // A price string of exactly "0" shows the localized free label instead of a number;
            // any other text is shown as given.
            lbPrice.text = data.price.Equals("0") ? I2.Loc.ScriptLocalization.Get("TID_TEXT_FREE") : data.price;
            lbDescription.text = I2.Loc.ScriptLocalization.Get(data.description);
            spIAPIcon.SetSprite(data.icon);
        }

        void Awake()
        {
            btnItem.OnClick += OnClick;
        }
        public void SetPrice(string price)
        {
            lbPrice.text = price.Equals("0") ? I2.Loc.ScriptLocalization.Get("TID_TEXT_FREE") : price;
        }

       

        void OnClick()
        {
            Debug.Log("data buyyyyyy" + data.productID);
            VellaDor.Utils.ServiceLocator.Get<VellaDor.Service.IAPService>().BuyProductID(data.productID);

        }


    }
}
