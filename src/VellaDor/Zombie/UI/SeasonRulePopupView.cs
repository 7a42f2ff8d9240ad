/*
 * Animates the season rule popup in and out horizontally. Apear shows the season header, starts
 * the popup at local x 70 and slides it to x 0 after a 0.5 s delay, then records the popup's
 * mediator as the controller's current popup; Disapear slides it back toward x 70 and deactivates
 * it at the end.
 */
using UnityEngine;
using Zenject;
using strange.extensions.mediation.impl;
using Pathfinding.Serialization.JsonFx;
using DG.Tweening;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
	public class SeasonRulePopupView : View
	{
		public tk2dUIItem btnBack;
		public tk2dTextMesh txtHeader;

		[Inject] public IPopupController popupController { get; set; }
		[Inject] public IPlayerData playerData { get; set; }

		public void Disapear()
		{
			gameObject.transform.localPosition = new Vector3(0f, 1.7f, 0f);
			// DOMoveX tweens the world-space x, while the start position above is set in local
			// space; the object is only deactivated once the tween completes.
			gameObject.transform.DOMoveX(70f, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
			{
				gameObject.SetActive(false);
			});
		}

		public void Apear()
		{
			txtHeader.text = playerData.Detail.seasonNameHeader;
			gameObject.SetActive(true);
			gameObject.transform.localPosition = new Vector3(70f, 1.7f, 0f);
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.DOMoveX(0f, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
			// Depends on SeasonRulePopupMediator having already registered itself with
			// ServiceLocator in its OnRegister.
			popupController.currentPopup = ServiceLocator.Get<SeasonRulePopupMediator>();
		}
	}
}
