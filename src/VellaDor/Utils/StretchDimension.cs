/*
 * Names the axes a stretch can use: Width, Height, or BothSide for both.
 */
namespace VellaDor.Utils
{
	public enum StretchDimension
	{
		Width,
		Height,
		BothSide
	}
}
