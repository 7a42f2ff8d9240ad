// Stand-in for 2D Toolkit: the sprites (tk2dBaseSprite, tk2dSprite, tk2dSlicedSprite, tk2dClippedSprite). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Keeps its color, scale, sorting order, collection and sprite. A sprite name its collection lacks (there is
/// no art) gets a blank placeholder id of its own, the same for that name everywhere.</summary>
[RequireComponent (typeof (MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	static readonly List<string> placeholderNames = new List<string> ();

	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] int _spriteId;
	[SerializeField] int _sortingOrder;
	tk2dSpriteCollectionData collection;

	public Color color {
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale {
		get { return _scale; }
		set { _scale = value; }
	}

	public int spriteId {
		get { return _spriteId; }
		set { _spriteId = value; }
	}

	public int SortingOrder {
		get { return _sortingOrder; }
		set { _sortingOrder = value; }
	}

	public tk2dSpriteCollectionData Collection {
		get { return collection; }
		set { collection = value; }
	}

	public bool SetSprite (int newSpriteId)
	{
		_spriteId = newSpriteId;
		return true;
	}

	public bool SetSprite (string spriteName)
	{
		if (collection != null) {
			for (int i = 0; i < collection.spriteDefinitions.Length; i++) {
				if (collection.spriteDefinitions [i] != null && collection.spriteDefinitions [i].name == spriteName)
					return SetSprite (i);
			}
		}
		int id = placeholderNames.IndexOf (spriteName);
		if (id < 0) {
			id = placeholderNames.Count;
			placeholderNames.Add (spriteName);
		}
		return SetSprite (id);
	}

	public bool UsesSpriteCollection (tk2dSpriteCollectionData spriteCollection)
	{
		return collection == spriteCollection;
	}

	/// <summary>There is no material: nothing is drawn.</summary>
	public void RefreshMaterial ()
	{
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions;

	public Vector2 dimensions {
		get { return _dimensions; }
		set { _dimensions = value; }
	}
}

public class tk2dClippedSprite : tk2dBaseSprite
{
}
