// Stand-in for DOTween (DG.Tweening): Tween and Tweener, moved along their ease by the frame driver.
using System;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object target;
		internal float duration, delay;
		internal Ease ease = Ease.OutQuad;
		internal float overshoot = EaseMath.DefaultOvershoot, period;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool autoKill = true;
		internal TweenCallback onStart, onComplete;
		internal Sequence sequenceParent;
		internal bool active = true, started, completed;
		internal float elapsed;

		/// <summary>Delay plus every loop; a tween inside a sequence plays its loops once each.</summary>
		internal float FullLength {
			get { return delay + duration * Math.Max (loops, 1); }
		}

		/// <summary>Stops the tween for good; with complete it first jumps to its end and fires OnComplete.</summary>
		public void Kill (bool complete = false)
		{
			if (!active)
				return;
			if (complete && !completed)
				Goto (loops < 0 ? FullLength : delay + duration * loops);
			active = false;
		}

		/// <summary>Plays again from the start values taken when it first started.</summary>
		internal void Restart (bool includeDelay = true)
		{
			if (!active)
				return;
			Rewind ();
			elapsed = includeDelay ? 0 : delay;
		}

		internal virtual void Rewind ()
		{
			completed = false;
			if (started)
				Evaluate (0, 0);
		}

		/// <summary>Moves the tween to this time since it was made (its delay included): it takes its start values and
		/// fires OnStart once the delay is over, sets the eased value, and at its end sets the end value and fires OnComplete.</summary>
		internal void Goto (float time)
		{
			if (!active)
				return;
			if (completed) {
				if (sequenceParent == null || time >= FullLength)
					return;
				completed = false;
			}
			elapsed = time;
			if (time < delay)
				return;
			if (!started) {
				started = true;
				Startup ();
				Fire (onStart);
				if (!active)
					return;
			}
			float t = time - delay;
			if (duration <= 0 || (loops >= 0 && t >= duration * Math.Max (loops, 1))) {
				Evaluate (Math.Max (loops, 1) - 1, 1);
				completed = true;
				Fire (onComplete);
				if (autoKill && sequenceParent == null)
					active = false;
				return;
			}
			int loop = (int)(t / duration);
			Evaluate (loop, t / duration - loop);
		}

		internal void Evaluate (int loop, float fraction)
		{
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				fraction = 1 - fraction;
			float eased = EaseMath.Evaluate (ease, fraction, overshoot, period);
			Apply (loopType == LoopType.Incremental ? loop + eased : eased, loop);
		}

		static void Fire (TweenCallback callback)
		{
			if (callback != null)
				callback ();
		}

		/// <summary>Takes the start values.</summary>
		internal abstract void Startup ();

		/// <summary>Sets the value at eased progress t (past 1 for incremental loops).</summary>
		internal abstract void Apply (float t, int loop);
	}

	public abstract class Tweener : Tween
	{
	}

	/// <summary>A tweener over one value of type T reached through a getter and a setter.</summary>
	internal sealed class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> evaluate;
		readonly Func<T, T> endFromStart;
		T startValue, endValue;

		/// <summary>evaluate gives the value at progress t from the start and end values; endFromStart, when given,
		/// works the end value out from the start value (relative tweens).</summary>
		public TweenerCore (object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
			Func<T, T, float, T> evaluate, Func<T, T> endFromStart = null)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.evaluate = evaluate;
			this.endFromStart = endFromStart;
			DOTween.Add (this);
		}

		internal override void Startup ()
		{
			startValue = getter ();
			if (endFromStart != null)
				endValue = endFromStart (startValue);
		}

		internal override void Apply (float t, int loop)
		{
			setter (evaluate (startValue, endValue, t));
		}
	}
}
