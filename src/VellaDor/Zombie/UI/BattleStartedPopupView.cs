/*
 * View holding the cooldown popup's ad, wait and close buttons and the label for the remaining
 * time.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using I2.Loc;


namespace VellaDor.Zombie.UI
{
	public class BattleStartedPopupView : View {


        public tk2dUIItem btnViewAds;
        public tk2dUIItem btnWait;
        public tk2dUIItem btnClose;
        public tk2dTextMesh lbTimeLeft;
		
	}
}
