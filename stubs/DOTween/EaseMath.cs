// Stand-in for DOTween (DG.Tweening): the easing curves, computed.
using System;

namespace DG.Tweening
{
	internal static class EaseMath
	{
		public const float DefaultOvershoot = 1.70158f;
		const float HalfPi = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);

		/// <summary>Eased progress for t in 0..1. Back eases use overshoot; elastic ones use it as amplitude with period;
		/// the flash eases blink overshoot times (rounded) between the start and the end.</summary>
		public static float Evaluate (Ease ease, float t, float overshoot, float period)
		{
			switch (ease) {
			case Ease.Linear: return t;
			case Ease.InSine: return 1 - (float)Math.Cos (t * HalfPi);
			case Ease.OutSine: return (float)Math.Sin (t * HalfPi);
			case Ease.InOutSine: return -((float)Math.Cos (Math.PI * t) - 1) / 2;
			case Ease.InQuad: return In (t, 2);
			case Ease.InOutQuad: return InOut (t, 2);
			case Ease.InCubic: return In (t, 3);
			case Ease.OutCubic: return Out (t, 3);
			case Ease.InOutCubic: return InOut (t, 3);
			case Ease.InBack: return (overshoot + 1) * t * t * t - overshoot * t * t;
			case Ease.OutBack: { float u = t - 1; return 1 + (overshoot + 1) * u * u * u + overshoot * u * u; }
			case Ease.InOutBack: {
				float s = overshoot * 1.525f, u = 2 * t;
				if (u < 1)
					return u * u * ((s + 1) * u - s) / 2;
				u -= 2;
				return (u * u * ((s + 1) * u + s) + 2) / 2;
			}
			case Ease.InElastic: return 1 - Elastic (1 - t, overshoot, period > 0 ? period : 0.3f);
			case Ease.OutElastic: return Elastic (t, overshoot, period > 0 ? period : 0.3f);
			case Ease.InOutElastic: {
				float p = period > 0 ? period : 0.45f;
				return t < 0.5f ? (1 - Elastic (1 - 2 * t, overshoot, p)) / 2 : (1 + Elastic (2 * t - 1, overshoot, p)) / 2;
			}
			case Ease.Flash: return Flash (t, overshoot);
			case Ease.InFlash: return Flash (In (t, 2), overshoot);
			case Ease.OutFlash: return Flash (Out (t, 2), overshoot);
			case Ease.InOutFlash: return Flash (InOut (t, 2), overshoot);
			default: return Out (t, 2);	// Unset and OutQuad: the library's default ease
			}
		}

		static float In (float t, int p) { return (float)Math.Pow (t, p); }
		static float Out (float t, int p) { return 1 - (float)Math.Pow (1 - t, p); }
		static float InOut (float t, int p) { return t < 0.5f ? (float)Math.Pow (2, p - 1) * In (t, p) : 1 - (float)Math.Pow (2 - 2 * t, p) / 2; }

		/// <summary>Decaying sine that settles on 1.</summary>
		static float Elastic (float t, float amplitude, float period)
		{
			if (t <= 0 || t >= 1)
				return t <= 0 ? 0 : 1;
			float a = Math.Max (1, amplitude);
			float s = period / TwoPi * (float)Math.Asin (1 / a);
			return a * (float)Math.Pow (2, -10 * t) * (float)Math.Sin ((t - s) * TwoPi / period) + 1;
		}

		/// <summary>Triangle wave: n legs from 0 to 1 and back, so an odd n ends at the end value and an even n at the start.</summary>
		static float Flash (float t, float flashes)
		{
			int n = Math.Max (1, (int)Math.Round (flashes));
			float s = Math.Min (t, 1) * n;
			int leg = Math.Min ((int)s, n - 1);
			float f = s - leg;
			return leg % 2 == 0 ? f : 1 - f;
		}
	}
}
