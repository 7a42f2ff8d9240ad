using VellaDor.Zombie.Common;

using UnityEngine;
using DG.Tweening;

namespace VellaDor.Zombie.UI {
    public class UpdatePopup : MonoBehaviour
    {
        public Transform popup;
        public tk2dBaseSprite fade;
        public tk2dUIItem btnAppStoreLink;
        public tk2dTextMesh lbInfo;

        public string text = "A new version of final fortress is available on {0}. Please download the latest version to continue playing.";
        public void Show() {
            popup.gameObject.SetActive(true);
            PopupController.OpenWithAnimate(transform);
            fade.DOFade(0.95f, 0.3f);
            btnAppStoreLink.OnClick += BtnAppStoreLink_OnClick;

            string storeName = "app store";

#if UNITY_ANDROID
            storeName = "google play";
#endif

            lbInfo.text = string.Format(text, storeName);
         


        }

        void BtnAppStoreLink_OnClick()
        {
            Application.OpenURL(ZombieGameConstant.GooglePlayStoreLink);
        }
	        
    }
}
