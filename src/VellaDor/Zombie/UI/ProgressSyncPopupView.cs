using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Progress-sync popup: the local and the cloud progress side by side, one button to keep
	/// each. The shared close buttons leave it open until AllowToClose is called.
	/// </summary>
	public class ProgressSyncPopupView : View
	{
		public tk2dUIItem btnLocalData;
		public tk2dUIItem btnCloudData;
		public tk2dTextMesh lbLocalData;
		public tk2dTextMesh lbCloudData;

		public bool allowToClose;

		public void AllowToClose ()
		{
			allowToClose = true;
		}
	}
}
