// Stand-in for TextMesh Pro (TMPro): TMP_Text and TextMeshPro, labels that print their text when it changes.
using System;
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : MonoBehaviour
	{
		[SerializeField] string m_text = "";
		[SerializeField] Color m_color = Color.white;

		/// <summary>A new value writes "[hierarchy path] text" to standard output.</summary>
		public string text {
			get { return m_text; }
			set {
				if (value == m_text)
					return;
				m_text = value;
				Console.WriteLine ("[" + EngineLoop.PathOf (transform) + "] " + value);
			}
		}

		public Color color {
			get { return m_color; }
			set { m_color = value; }
		}
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
