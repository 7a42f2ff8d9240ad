// Stand-in for UnityEngine (engine): Renderer and MeshRenderer, data holders (nothing is drawn)
namespace UnityEngine
{
	public class Renderer : Component
	{
		Bounds? m_Bounds;

		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }

		// World-space box; a zero-sized box at the object's position until one is set.
		public Bounds bounds {
			get { return m_Bounds ?? new Bounds (transform != null ? transform.position : Vector3.zero, Vector3.zero); }
			set { m_Bounds = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}
