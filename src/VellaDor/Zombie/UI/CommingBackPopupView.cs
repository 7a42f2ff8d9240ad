/*
 * Holds the welcome-back popup's widgets; Init writes the formatted revenue text, while the
 * mediator sets the collect icon and label directly.
 */
namespace VellaDor.Zombie.UI {
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class CommingBackPopupView : View {
        public tk2dTextMesh lbTotalGasWhileAway;
        public tk2dUIItem btnCollectNow;
        public tk2dSprite spDoneIcon;
        public tk2dTextMesh lbCollectNow;
        public void Init(string totalGas)
        {
            lbTotalGasWhileAway.text = totalGas;
        }

}
}
