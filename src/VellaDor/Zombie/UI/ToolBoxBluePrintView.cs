using System;
using System.Collections.Generic;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The floor strip of the blueprint popup: one part view per floor under BluePrintContent, the
	/// arrows, the box and build buttons and their labels.
	/// </summary>
	[Serializable]
	public class ToolBoxBluePrintView
	{
		public GameObject BluePrintContent;
		public Dictionary<IRoomData, BluePrintPartView> bluePrinPartViewCollection;
		public ScrollToolBoxView scrollToolBoxView;

		public tk2dUIItem btnNextRoom;
		public tk2dUIItem btnPreviousRoom;
		public tk2dUIItem btnUseNormalPart;
		public tk2dUIItem btnUseUniquePart;
		public tk2dUIItem btnBuyAChest;

		public GameObject buildFloorIconObj;
		public GameObject openABoxIconObj;

		public tk2dTextMesh lbTotalBluePrint;
		public tk2dTextMesh lbTotalUniquePart;
		public tk2dTextMesh lbCompletedText;
		public tk2dTextMesh lbUpgradeOrBuildRoom;
		public tk2dTextMesh lbBuildItOrUpgrade;
		public tk2dTextMesh lbUnlockedPrice;
	}
}
