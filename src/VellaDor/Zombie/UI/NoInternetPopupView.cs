/*
 * Exposes the got-it button that NoInternetPopupMediator subscribes to.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    public class NoInternetPopupView : View
    {
		public tk2dUIItem gotItButton;
    }
}
