// Stand-in for UnityEngine (engine): Camera, an orthographic view kept as data (nothing is rendered)
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float? m_Aspect;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType<Camera> ()) {
					if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.CompareTag ("MainCamera")) return c;
				}
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5f;

		// Screen width over height unless set.
		public float aspect {
			get { return m_Aspect ?? (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f); }
			set { m_Aspect = value; }
		}

		// Screen point (pixels, z = distance in front of the camera) to world point, by the orthographic view.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
			Vector3 local = new Vector3 (
				(position.x / Mathf.Max (1, Screen.width) * 2f - 1f) * halfWidth,
				(position.y / Mathf.Max (1, Screen.height) * 2f - 1f) * halfHeight,
				position.z);
			return transform.position + transform.rotation * local;
		}

		// World point to screen point (pixels, z = distance in front of the camera).
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float halfHeight = orthographicSize, halfWidth = orthographicSize * aspect;
			return new Vector3 (
				(local.x / halfWidth + 1f) * 0.5f * Screen.width,
				(local.y / halfHeight + 1f) * 0.5f * Screen.height,
				local.z);
		}
	}
}
