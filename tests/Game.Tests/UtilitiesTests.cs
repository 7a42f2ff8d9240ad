/*
 * Checks geometry helpers, tk2d depth adjustment and sprite-name lookup directly on engine
 * objects, without a GameStart session. It shares the "engine" collection with TownTests, so xunit
 * runs them one at a time.
 */
using UnityEngine;
using VellaDor.Utilities;
using VellaDor.Utils;
using Xunit;

namespace Game.Tests
{
	[Collection ("engine")]
	public class UtilitiesTests
	{
		[Fact]
		public void CircleMeetsRectangleOnlyWithinItsRadius ()
		{
			// The rectangle spans 0,0 to 10,10. A centre at -1 with radius 1 touches the left
			// edge, -1.5 misses by 0.5, and 11,11 lies √2 ≈ 1.41 from the corner, beyond radius 1.
			Assert.True (MathLib.Intersects (5, 5, 1, 0, 0, 10, 10));
			Assert.True (MathLib.Intersects (-1, 5, 1, 0, 0, 10, 10));
			Assert.False (MathLib.Intersects (-1.5f, 5, 1, 0, 0, 10, 10));
			Assert.False (MathLib.Intersects (11, 11, 1, 0, 0, 10, 10));
		}

		[Fact]
		public void AngleFromVerticalAndSquaredDistanceIgnoreDepth ()
		{
			// (1,1) against the origin gives 45°, checked to 3 decimals; the XY offsets 3 and 4
			// give 9 + 16 = 25 with z ignored.
			Assert.Equal (45f, MathLib.SmallAngleInSquareTriangle (new Vector3 (1, 1, 0), Vector3.zero), 3);
			Assert.Equal (25f, new Vector3 (0, 0, 7).DistanceXYWithoutSQRT (new Vector3 (3, 4, -2)));
		}

		[Fact]
		public void DepthMovesEverySpriteAndTextBelowTheObject ()
		{
			var root = new GameObject ("root");
			var sprite = new GameObject ("sprite").AddComponent<tk2dSprite> ();
			sprite.transform.SetParent (root.transform);
			var text = new GameObject ("text").AddComponent<tk2dTextMesh> ();
			text.transform.SetParent (sprite.transform);
			text.gameObject.SetActive (false);
			sprite.SortingOrder = 2;

			// Every sorting order is shifted by 3: the sprite goes from 2 to 5, and the inactive
			// text from 0 to 3, so inactive children are shifted as well.
			root.transform.AdjustDepth (3);

			Assert.Equal (5, sprite.SortingOrder);
			Assert.Equal (3, text.SortingOrder);
		}

		[Fact]
		public void SpriteNamesAreLookedUpInTheCollection ()
		{
			var collection = new GameObject ("collection").AddComponent<tk2dSpriteCollectionData> ();
			collection.spriteDefinitions = new[] { new tk2dSpriteDefinition { name = "Gas" } };
			Assert.True (collection.HasExistedSpriteName ("Gas"));
			Assert.False (collection.HasExistedSpriteName ("Diamond"));
			// GetInstance builds an object from a full type name string.
			Assert.IsType<AlleyDateTime> (GameUtils.GetInstance ("VellaDor.Utils.AlleyDateTime"));
		}
	}
}
