// Stand-in for Simple Waypoint System (SWS): moves its object along a path's points at a set speed.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public BezierPathManager pathContainer;
		public float speed = 5f;

		bool moving;
		int nextPoint;
		float pauseLeft;

		/// <summary>Starts at the path's first point and moves toward the following ones.</summary>
		public void StartMove ()
		{
			moving = false;
			pauseLeft = 0f;
			if (pathContainer == null || pathContainer.bPoints == null || pathContainer.bPoints.Length == 0)
				return;
			transform.position = pathContainer.bPoints [0].position;
			nextPoint = 1;
			moving = true;
		}

		/// <summary>Holds the movement for the given seconds, then goes on.</summary>
		public void Pause (float seconds)
		{
			pauseLeft = seconds;
		}

		public void ChangeSpeed (float value)
		{
			speed = value;
		}

		void Update ()
		{
			if (!moving)
				return;
			if (pauseLeft > 0f) {
				pauseLeft -= Time.deltaTime;
				return;
			}
			float step = speed * Time.deltaTime;
			while (step > 0f && nextPoint < pathContainer.bPoints.Length) {
				Vector3 pos = transform.position, target = pathContainer.bPoints [nextPoint].position;
				float dx = target.x - pos.x, dy = target.y - pos.y, dz = target.z - pos.z;
				float dist = (float)System.Math.Sqrt (dx * dx + dy * dy + dz * dz);
				if (dist <= step) {
					transform.position = target;
					step -= dist;
					nextPoint++;
				} else {
					float f = step / dist;
					transform.position = new Vector3 (pos.x + dx * f, pos.y + dy * f, pos.z + dz * f);
					step = 0f;
				}
			}
			if (nextPoint >= pathContainer.bPoints.Length)
				moving = false;
		}
	}
}
