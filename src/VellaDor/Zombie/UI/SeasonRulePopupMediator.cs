/*
 * Registers the season rule popup with the popup controller and ServiceLocator and handles its
 * back button. Back slides the view away and asks the season battle popup to show its rule view;
 * Open and Close use the shared PopupController animations on this transform.
 */
using UnityEngine;
using Zenject;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using Pathfinding.Serialization.JsonFx;
using VellaDor.Big;
using Pixelplacement;
using I2.Loc;
using DG.Tweening;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
	public class SeasonRulePopupMediator : EventMediator, IPopupView
	{
		[Inject] public SeasonRulePopupView view { get; set; }
		[Inject] public IPopupController popupController { get; set; }

		public GamePopup Name
		{
			get { return GamePopup.SeasonRule; }
		}

		public override void OnRegister()
		{
			// Sets the same resting position that SeasonRulePopupView.Disapear resets to.
			gameObject.transform.localPosition = new Vector3(0f, 1.7f, 0f);
			// SeasonRulePopupView.Apear later looks up this mediator through ServiceLocator to
			// mark it as the current popup.
			popupController.PopupDict.Add(GamePopup.SeasonRule, this);
			ServiceLocator.Set<SeasonRulePopupMediator>(this);
			view.btnBack.OnClick += OnBack;
		}

		public void OnBack()
		{
			view.Disapear();
			ServiceLocator.Get<SeasonBattlePopupMediator>().view.ShowSeasonRule();
		}

		public void Open()
		{
			gameObject.SetActive(true);
			PopupController.OpenWithAnimate(transform);
		}

		public void Close()
		{
			PopupController.CloseWithAnimate(transform);
		}
	}
}
