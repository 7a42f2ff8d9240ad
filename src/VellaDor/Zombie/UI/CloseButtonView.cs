/*
 * Holds the tk2d UI item whose click the close button mediator listens for.
 */
namespace VellaDor.Zombie.UI
{
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class CloseButtonView : View
    {
        public tk2dUIItem closeItem;

        protected override void Awake()
        {
            base.Awake();
        }
    }
}
