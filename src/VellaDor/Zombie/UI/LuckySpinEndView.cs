/*
 * Holds the result popup's labels, buttons and effect root, and switches between the normal reward
 * panel and the coffee-time panel.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class LuckySpinEndView : View
    {
        public tk2dTextMesh lbrewardNumber;
        public tk2dTextMesh lbrewardInfo;
        public tk2dUIItem btnAwesome;
        public GameObject effectRoot;
        public GameObject CoffeTimeRewards;
        public GameObject NormalRewards;
        public tk2dUIItem CoffeeTimeRewardsActiveButton;
        public tk2dUIItem btnSaveIt;

        /// <summary>
        /// Exactly one of the two panels is active after either call; LuckySpinEndMediator.Open
        /// picks the normal panel and SuperCoffeeTime picks the coffee panel.
        /// </summary>
        public void ShowCoffeeTimeRewards()
        {
            CoffeTimeRewards.SetActive(true);
            NormalRewards.SetActive(false);
        }
        public void ShowNormalRewards()
        {
            CoffeTimeRewards.SetActive(false);
            NormalRewards.SetActive(true);
        }
    }
}
