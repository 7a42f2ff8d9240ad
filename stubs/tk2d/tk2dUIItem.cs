// Stand-in for 2D Toolkit: tk2dUIItem, a button whose press the host simulates (there is no touch screen).
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;
	public event Action OnRelease;

	/// <summary>The touch that pressed it last.</summary>
	public tk2dUITouch Touch { get; private set; }

	/// <summary>A press and release on the item: OnDown, OnUp, OnClick, OnRelease. Nothing happens when the item is
	/// disabled or its object inactive, as a touch would not reach it.</summary>
	public void SimulateClick ()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return;
		Touch = new tk2dUITouch ();
		Fire (OnDown);
		Fire (OnUp);
		Fire (OnClick);
		Fire (OnRelease);
	}

	static void Fire (Action handlers)
	{
		if (handlers != null)
			handlers ();
	}
}

public struct tk2dUITouch
{
	public Vector2 position;
}
