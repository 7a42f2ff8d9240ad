/*
 * View holding the yes and no buttons and the message label that the confirm mediator wires up.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using VellaDor.Utils;

using I2.Loc;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie.UI
{
	public class ProgressSyncConfirmPopupView : View
	{
		public tk2dUIItem btnYes;

		public tk2dUIItem btnNo;

		public tk2dTextMesh lbConfirmInfo;
	}
}
