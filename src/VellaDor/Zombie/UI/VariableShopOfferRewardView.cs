/*
 * Fades the reward overlay in or out. Appearing resets the fade to transparent, tweens it in over
 * 0.33 s, and only after that tween completes hands the stored data to the reward item mediator,
 * shows and plays the card animation, and plays the buy sound. Data must be set before
 * DoApear(true).
 */
using VellaDor.Database.Google;
using VellaDor.Zombie.Common;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	public class VariableShopOfferRewardView : View
	{

		public tk2dUIItem btnFadeScreen;
		public GameObject fadeScreen;
		public Animation cardAnim;

		public ChestRewardItemView chestRewardItemView;
		public ChestRewardItemMediator chestRewardItemMediator;

		[Inject]
		public ISoundEngine soundEngine { get; set; }

		public VariableShopOfferItemRawData data;

		public void DoApear (bool apear = true)
		{
			if (apear) {
				// Kills any running tween on the fade screen so a fade already in progress cannot
				// finish after this one starts.
				fadeScreen.transform.DOKill ();
				fadeScreen.SetActive (true);
				Debug.Log ("Appear  ");
				fadeScreen.GetComponent<tk2dSlicedSprite> ().color = new Color32(255, 255, 255, 0);
				fadeScreen.transform.DoFadeIncludeChildren (1.0f, 0.33f).OnComplete (() => 
					{
						chestRewardItemMediator.OnBuyVariableShopDiamondItemsSuccess (data);
						cardAnim.gameObject.SetActive (true);
						Debug.Log ("active: true  ");
						cardAnim.DORestart (true);
						cardAnim.Play ();
						soundEngine.PlaySFX (SoundFxName.BUY_PANEL);
					});
				
			} else {
				// Dismissal is ignored while the card is hidden or its animation is still running.
				if (!cardAnim.gameObject.activeSelf || cardAnim.isPlaying) {
					return;
				}
				fadeScreen.transform.DOKill ();
				Debug.Log ("Disappear  ");
				// Starts fully opaque, hides the card immediately, and deactivates the fade screen
				// only once the fade-out completes.
				fadeScreen.GetComponent<tk2dSlicedSprite> ().color = new Color32(255, 255, 255, 255);
				cardAnim.gameObject.SetActive (false);				
				fadeScreen.transform.DoFadeIncludeChildren (0.0f, 0.33f).OnComplete (() => 
					{
						fadeScreen.SetActive (false);
					});
				
			}
		}
	}
}
