/*
 * View holding the result popup's three buttons and the win and lose content the mediator switches
 * between.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class BattleResultPopupView : View
    {
        public tk2dUIItem btnLetOpenIt;
        public tk2dUIItem btnTryAgain;
        public tk2dUIItem btnGiveUp;
        public GameObject winContent;
        public GameObject loseContent;

    }
}
