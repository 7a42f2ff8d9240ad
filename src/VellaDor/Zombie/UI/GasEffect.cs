using UnityEngine;
using DG.Tweening;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The floating reward text: an icon and an amount that rise and fade, after which the object
	/// goes back to the pool.
	/// </summary>
	public class GasEffect : MonoBehaviour
	{
		public tk2dTextMesh lbValue;
		public tk2dSprite spIcon;

		public void SetText (string text)
		{
			lbValue.text = text;
		}

		public void SetIcon (string spriteName)
		{
			spIcon.SetSprite (spriteName);
		}

		public void StartAnimate ()
		{
			lbValue.color = Color.white;
			spIcon.color = Color.white;
			transform.DOMoveY (transform.position.y + 5f, 1f);
			lbValue.DOFade (0f, 1f);
			spIcon.DOFade (0f, 1f).OnComplete (() => {
				ObjectPool.Recycle (gameObject);
			});
		}
	}
}
