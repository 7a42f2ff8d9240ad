// Stand-in for 2D Toolkit: tk2dUIManager (the per-frame input event, the UI camera) and tk2dUITime.
using System;
using UnityEngine;

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	/// <summary>The manager in the scene; one is made when there is none.</summary>
	public static tk2dUIManager Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType<tk2dUIManager> ();
			if (instance == null)
				instance = new GameObject ("tk2dUIManager").AddComponent<tk2dUIManager> ();
			return instance;
		}
	}

	/// <summary>Raised once a frame.</summary>
	public event Action OnInputUpdate;

	void Awake ()
	{
		if (instance == null)
			instance = this;
	}

	void Update ()
	{
		if (OnInputUpdate != null)
			OnInputUpdate ();
	}

	/// <summary>The camera that shows the UI: the main camera, else any camera.</summary>
	public Camera GetUICameraForControl (GameObject control)
	{
		Camera cam = Camera.main;
		if (cam == null)
			cam = FindObjectOfType<Camera> ();
		return cam;
	}
}

public static class tk2dUITime
{
	/// <summary>The frame's time, not slowed by Time.timeScale.</summary>
	public static float deltaTime {
		get { return Time.unscaledDeltaTime; }
	}
}
