// Stand-in for UnityEngine (engine): Animation, AnimationState, AnimationClip; clips keep time, nothing is animated
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// The clips' art is not there: a clip is a blank placeholder that lasts one second unless given a length.
	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AnimationState
	{
		bool m_Playing;
		float m_Time, m_Since;
		float m_Speed = 1f;

		internal AnimationState (string name, AnimationClip clip)
		{
			this.clip = clip;
		}

		public AnimationClip clip { get; private set; }
		public float length { get { return clip.length; } }

		// Runs on with scaled game time while playing.
		public float time {
			get { return m_Playing ? m_Time + (Time.time - m_Since) * m_Speed : m_Time; }
			set { m_Time = value; m_Since = Time.time; }
		}

		public float speed {
			get { return m_Speed; }
			set { m_Time = time; m_Since = Time.time; m_Speed = value; }
		}

		internal bool IsPlaying {
			get {
				if (m_Playing && (m_Speed >= 0f ? time >= length : time <= 0f)) {
					m_Time = m_Speed >= 0f ? length : 0f;
					m_Playing = false;
				}
				return m_Playing;
			}
		}

		internal void Play () { time = m_Speed >= 0f ? 0f : length; m_Playing = true; }
		internal void Stop () { m_Playing = false; m_Time = 0f; }
	}

	public class Animation : Behaviour
	{
		// Kept outside the component, so a clone starts with its own states, as the engine's clones do.
		static readonly ConditionalWeakTable<Animation, Dictionary<string, AnimationState>> s_States
			= new ConditionalWeakTable<Animation, Dictionary<string, AnimationState>> ();

		Dictionary<string, AnimationState> m_States { get { return s_States.GetOrCreateValue (this); } }

		public AnimationClip clip { get; set; }

		// A name the component does not hold gets a placeholder clip.
		public AnimationState this [string name] {
			get {
				AnimationState state;
				if (!m_States.TryGetValue (name, out state)) {
					state = new AnimationState (name, new AnimationClip { name = name });
					m_States [name] = state;
				}
				return state;
			}
		}

		public void AddClip (AnimationClip clip, string newName) { m_States [newName] = new AnimationState (newName, clip); }

		public bool isPlaying {
			get {
				foreach (AnimationState s in m_States.Values)
					if (s.IsPlaying) return true;
				return false;
			}
		}

		// The default clip.
		public bool Play ()
		{
			if (clip == null) clip = new AnimationClip { name = "" };
			if (!m_States.ContainsKey (clip.name)) AddClip (clip, clip.name);
			return Play (clip.name);
		}

		// Stops the other clips and plays this one from its start.
		public bool Play (string animation)
		{
			AnimationState state = this [animation];
			foreach (AnimationState s in m_States.Values)
				if (s != state) s.Stop ();
			state.Play ();
			return true;
		}

		public void Stop ()
		{
			foreach (AnimationState s in m_States.Values) s.Stop ();
		}
	}
}
