// Stand-in for DOTween (DG.Tweening): the chained settings and callbacks of a tween.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T> (this T t, Ease ease) where T : Tween
		{
			return t.SetEase (ease, EaseMath.DefaultOvershoot, 0);
		}

		/// <summary>amplitude is the overshoot of the back eases, the amplitude of the elastic ones and the count of the flash ones.</summary>
		public static T SetEase<T> (this T t, Ease ease, float amplitude, float period) where T : Tween
		{
			t.ease = ease == Ease.Unset ? Ease.OutQuad : ease;
			t.overshoot = amplitude;
			t.period = period;
			return t;
		}

		public static T SetDelay<T> (this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		/// <summary>loops -1 plays forever.</summary>
		public static T SetLoops<T> (this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T OnStart<T> (this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
