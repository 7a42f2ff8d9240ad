using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Congratulations panel of the blueprint popup: the floor's part pictures (three, four, six or
	/// eight parts), the floor name and the note for duplicate parts or for opening every box.
	/// </summary>
	public class BluePrintCongratsView : MonoBehaviour
	{
		public tk2dUIItem btnAwesome;
		public tk2dTextMesh lbPartInfo;
		public BluePrintPartView partThree;
		public BluePrintPartView partFour;
		public BluePrintPartView partSix;
		public BluePrintPartView partEight;
		public GameObject duplicatedObj;
		public GameObject openAllObj;
		public tk2dTextMesh lbDiamondBonus;
		public tk2dTextMesh lbGasBonus;
		public tk2dTextMesh lbTotalPart;

		/// <summary>
		/// What duplicate parts paid: diamonds, gas (already formatted) and, when every box was
		/// opened, the number of parts found.
		/// </summary>
		public void InitDuplicatedPart (int diamond, string gas, int totalPart)
		{
			lbDiamondBonus.text = "+" + diamond;
			lbGasBonus.text = "+" + gas;
			lbTotalPart.text = totalPart.ToString ();
		}

		public void ShowDuplicated (bool duplicated)
		{
			duplicatedObj.SetActive (duplicated);
			openAllObj.SetActive (false);
		}

		public void ShowOpenAll ()
		{
			duplicatedObj.SetActive (false);
			openAllObj.SetActive (true);
		}
	}
}
