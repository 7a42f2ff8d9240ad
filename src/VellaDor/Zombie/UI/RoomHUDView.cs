using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The HUD over the rooms; its survivors board the car when moving on starts.
	/// </summary>
	public class RoomHUDView : View
	{
		public GameObject survivors;
	}
}
