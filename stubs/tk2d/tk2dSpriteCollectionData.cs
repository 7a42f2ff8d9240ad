// Stand-in for 2D Toolkit: a sprite collection, its sprite definitions by name (no art).
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
}

[Serializable]
public class tk2dSpriteDefinition
{
	public string name;
}
