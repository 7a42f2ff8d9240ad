// Stand-in for UnityEngine (engine): AnimationCurve, a curve the game only holds (nothing evaluates it)
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
	}
}
