/*
 * Holds the shop's settings controls and shows each switch's state by tinting a sprite white when
 * on and gray when off. Music and sound use dedicated sprite fields, while notifications use the
 * sprite on their own button.
 */
using System;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The settings tab of the shop. A switch that is off shows its sprite greyed.
	/// </summary>
	[Serializable]
	public class ShopSettingsView
	{
		public tk2dUIItem btnMusic;
		public tk2dUIItem btnSoundFX;
		public tk2dUIItem btnNotification;
		public tk2dUIItem btnRateUs;
		public tk2dUIItem btnContactUs;
		public tk2dUIItem btnGameCenter;
		public tk2dUIItem btnSync;
		public tk2dTextMesh lbCloudInfo;

		public tk2dBaseSprite spMusic;
		public tk2dBaseSprite spSFX;

		public void SetMusicState (bool on)
		{
			SetState (spMusic, on);
		}

		public void SetSoundFXState (bool on)
		{
			SetState (spSFX, on);
		}

		public void SetNoficationState (bool on)
		{
			SetState (btnNotification.GetComponent<tk2dBaseSprite> (), on);
		}

		/// <summary>
		/// A null sprite is left untouched, for example when the notification button carries no
		/// tk2dBaseSprite.
		/// </summary>
		static void SetState (tk2dBaseSprite sprite, bool on)
		{
			if (sprite != null) {
				sprite.color = on ? Color.white : Color.gray;
			}
		}
	}
}
