/*
 * Links the chest info panel to its background button. OnRegister publishes the view through
 * ServiceLocator so shop items can open it, then resets it to the hidden state.
 */
using UnityEngine;
using Zenject;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;
using VellaDor.Server.Model;
using VellaDor.Utils;
using VellaDor.Zombie.UI;
using VellaDor.ResourceManagement;
using RestSharp;
using I2.Loc;

namespace VellaDor.Zombie.UI
{
    public class ChestInfoMediator : EventMediator
    {
        [Inject] public ChestInfoView view { get; set; }
        public override void OnRegister()
        {
            view.btnBG.OnClick += OnBGClick;
            ServiceLocator.Set<ChestInfoView>(view);
            view.Init();
        }

        private void OnBGClick()
        {
            // Clearing openOther first makes the close animation finish without reopening another
            // chest.
            if (view.apear) {
                view.openOther = false;
                view.Apear(false);
            }
        }
    }
}
