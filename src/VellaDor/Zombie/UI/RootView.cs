/*
 * Strange View holding a single tk2d sprite named fade.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using DG.Tweening;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie.UI
{
	public class RootView : View
	{
		public tk2dSprite fade;
	}
}
