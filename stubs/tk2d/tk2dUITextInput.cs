// Stand-in for 2D Toolkit: tk2dUITextInput, a text field that shows what it holds on its label.
using UnityEngine;

public class tk2dUITextInput : MonoBehaviour
{
	public tk2dTextMesh inputLabel;
	[SerializeField] string text = "";

	public string Text {
		get { return text; }
		set {
			text = value;
			if (inputLabel != null)
				inputLabel.text = value;
		}
	}
}
