// Stand-in for 2D Toolkit: tk2dUILayout, a layout box with its corners kept relative to its object.
using UnityEngine;

public class tk2dUILayout : MonoBehaviour
{
	public Vector3 bMin;
	public Vector3 bMax;

	/// <summary>The lower corner in world space.</summary>
	public Vector3 GetMinBounds ()
	{
		return transform.position + bMin;
	}

	/// <summary>The upper corner in world space.</summary>
	public Vector3 GetMaxBounds ()
	{
		return transform.position + bMax;
	}
}
