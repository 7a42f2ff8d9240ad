// Stand-in for Simple Waypoint System (SWS): a path given by its points in order.
using UnityEngine;

namespace SWS
{
	public class BezierPathManager : MonoBehaviour
	{
		public Transform[] bPoints;
	}
}
