// Stand-in for DOTween (DG.Tweening): Sequence, which plays the tweens put in it on its own timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween> ();
		readonly List<float> starts = new List<float> ();
		int appliedLoop;

		internal Sequence ()
		{
			ease = Ease.Linear;
			DOTween.Add (this);
		}

		/// <summary>Puts the tween at the start of the sequence, beside the others.</summary>
		public Sequence Join (Tween t)
		{
			Adopt (t);
			return Place (0, t);
		}

		void Adopt (Tween t)
		{
			if (t.loops < 0)
				t.loops = 1;
			t.sequenceParent = this;
		}

		Sequence Place (float at, Tween t)
		{
			children.Add (t);
			starts.Add (at);
			duration = Math.Max (duration, at + t.FullLength);
			return this;
		}

		internal override void Startup ()
		{
		}

		/// <summary>Moves every part to the sequence's position; parts not reached yet go back to their start,
		/// and a new loop replays them all.</summary>
		internal override void Apply (float t, int loop)
		{
			float position = Math.Min (duration, Math.Max (0, (loopType == LoopType.Incremental ? t - loop : t) * duration));
			if (loop != appliedLoop) {
				appliedLoop = loop;
				for (int i = children.Count - 1; i >= 0; i--)
					children [i].Rewind ();
			}
			for (int i = 0; i < children.Count; i++) {
				float local = position - starts [i];
				if (position >= duration)
					local = Math.Max (local, children [i].FullLength);	// at its end every part has ended, whatever the rounding
				if (local >= 0)
					children [i].Goto (local);
				else if (children [i].started)
					children [i].Rewind ();
			}
		}

		internal override void Rewind ()
		{
			for (int i = children.Count - 1; i >= 0; i--)
				children [i].Rewind ();
			appliedLoop = 0;
			base.Rewind ();
		}
	}
}
