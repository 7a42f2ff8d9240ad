// Stand-in for 2D Toolkit: tk2dCamera, which hands its settings to the Camera on its object.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	[SerializeField] tk2dCameraSettings cameraSettings = new tk2dCameraSettings ();

	public tk2dCameraSettings CameraSettings {
		get { return cameraSettings; }
	}

	public void UpdateCameraMatrix ()
	{
		Camera cam = GetComponent<Camera> ();
		if (cam != null)
			cam.orthographicSize = cameraSettings.orthographicSize;
	}
}

[Serializable]
public class tk2dCameraSettings
{
	public float orthographicSize = 10;
}
