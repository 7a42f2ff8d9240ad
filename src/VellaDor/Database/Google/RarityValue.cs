/*
 * A fixed lookup from RarityType to a Unity Color, in which Normal, the empty-slot frame, and
 * Common both read as white.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VellaDor.Database.Google
{
	/// <summary>
	/// Text colour of each card rarity.
	/// </summary>
	public static class RarityValue
	{
		/// <summary>
		/// The upper-case RarityType names share these keys' values, so looking them up returns the
		/// same colours.
		/// </summary>
		public static readonly Dictionary<RarityType, Color> color = new Dictionary<RarityType, Color>
		{
			{RarityType.Normal, Color.white},
			{RarityType.Common, Color.white},
			{RarityType.Rare, Color.blue},
			{RarityType.Legendary, Color.yellow}
		};
	}
}
