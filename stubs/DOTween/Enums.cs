// Stand-in for DOTween (DG.Tweening): the enums and delegates the tweens take.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset, Linear,
		InSine, OutSine, InOutSine,
		InQuad, OutQuad, InOutQuad,
		InCubic, OutCubic, InOutCubic,
		InElastic, OutElastic, InOutElastic,
		InBack, OutBack, InOutBack,
		Flash, InFlash, OutFlash, InOutFlash
	}

	public enum LoopType { Restart, Yoyo, Incremental }

	/// <summary>Fast: shortest way to the end angles; FastBeyond360: straight to them; the Add modes turn by the given angles.</summary>
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public delegate void TweenCallback ();
	public delegate T DOGetter<out T> ();
	public delegate void DOSetter<in T> (T pNewValue);
}
