// Stand-in for 2D Toolkit: tk2dTextMesh, a text label that prints its text when it changes (the renderer's plain stand-in).
using System;
using UnityEngine;

[RequireComponent (typeof (MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _sortingOrder;

	/// <summary>A new value writes "[hierarchy path] text" to standard output.</summary>
	public string text {
		get { return _text; }
		set {
			if (value == _text)
				return;
			_text = value;
			Console.WriteLine ("[" + EngineLoop.PathOf (transform) + "] " + value);
		}
	}

	public Color color {
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale {
		get { return _scale; }
		set { _scale = value; }
	}

	public int SortingOrder {
		get { return _sortingOrder; }
		set { _sortingOrder = value; }
	}

	/// <summary>There is no mesh to rebuild: the text is already kept.</summary>
	public void Commit ()
	{
	}
}
