/*
 * Static helpers, mostly extension methods, for tk2d sprite collections, screen aspect,
 * transforms, construction of types by name, and render sorting. The depth and layer helpers walk
 * a transform's whole hierarchy, inactive children included. They change tk2d sprites and tk2d
 * text meshes, and AdjustDepth also changes particle renderers.
 */
using System;
using VellaDor.Zombie;
using VellaDor.Zombie.Controller;

using UnityEngine;
using DG.Tweening;
using VellaDor.Zombie.Common;

namespace VellaDor.Utils
{
    public static class GameUtils
    {
        public static bool HasExistedSpriteName(this tk2dSpriteCollectionData collection, string spriteName)
        {
            // This is a linear, case-sensitive scan that returns true on the first definition
            // whose name matches.
            foreach (var item in collection.spriteDefinitions)
            {
                var key = item.name;
                if (key.Equals(spriteName))
                {
                    return true;
                }
            }
            return false;
        }


        public static float ScreenRatio()
        {
            // Multiplying by 1.0f forces float division, so 1920 by 1080 gives about 1.78 rather
            // than the integer 1.
            float ratio = 1.0f * Screen.width / Screen.height;
            return ratio;
        }


        public static void ResetToDefaultValue(this Transform trans)
        {
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;

        }

        public static object GetInstance(string strFullyQualifiedName)
        {
            // Type.GetType finds only types in the calling assembly or mscorlib unless the name is
            // assembly-qualified, so each loaded assembly is searched next. The type found needs a
            // public parameterless constructor, and null means no assembly has that type.
            System.Type type = System.Type.GetType(strFullyQualifiedName);
            if (type != null)
                return Activator.CreateInstance(type);
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = asm.GetType(strFullyQualifiedName);
                if (type != null)
                    return Activator.CreateInstance(type);
            }
            return null;
        }


        public static  void AdjustDepth(this Transform data, int depth)
        {
            var allTk2dSprites = data.GetComponentsInChildren<tk2dBaseSprite>(true);
            var allTk2dText = data.GetComponentsInChildren<tk2dTextMesh>(true);
            var allParticles = data.GetComponentsInChildren<ParticleSystem>(true);

            for (int i = 0; i < allTk2dSprites.Length ; i++)
            {
                // depth is an offset, not an absolute order: a sprite at order 5 with depth 10
                // ends at 15, and calling the method twice adds the offset twice.
                allTk2dSprites[i].SortingOrder += depth;
            }
            for (int i = 0; i < allTk2dText.Length ; i++)
            {
                allTk2dText[i].SortingOrder += depth;
            }

            for (int i = 0; i < allParticles.Length; i++)
            {
                allParticles[i].GetComponent<Renderer>().sortingOrder += depth;
            }

        }

		public static  void ChangeDepthAndSortingLayer(this Transform data,int depth, SortingLayer sortingLayer)
		{
			var allTk2dSprites = data.GetComponentsInChildren<tk2dBaseSprite>(true);
			var allTk2dText = data.GetComponentsInChildren<tk2dTextMesh>(true);
			
			for (int i = 0; i < allTk2dSprites.Length ; i++)
			{
                // Unlike AdjustDepth, this leaves particle systems untouched.
                allTk2dSprites[i].ChangeSortLayer(sortingLayer);
                allTk2dSprites[i].SortingOrder += depth;
			}
			for (int i = 0; i < allTk2dText.Length ; i++)
			{
                allTk2dText[i].ChangeSortLayer(sortingLayer);
                allTk2dText[i].SortingOrder += depth;
			}
        }

        public static void ChangeSortingLayer(this Transform data, SortingLayer layer)
        {
            var allTk2dSprites = data.GetComponentsInChildren<tk2dBaseSprite>(true);
            var allTk2dText = data.GetComponentsInChildren<tk2dTextMesh>(true);
            for (int i = 0; i < allTk2dSprites.Length; i++)
            {
                allTk2dSprites[i].ChangeSortLayer(layer);
            }
            for (int i = 0; i < allTk2dText.Length; i++)
            {
                allTk2dText[i].ChangeSortLayer(layer);
            }
        }


        public static bool IsiPhoneX () {
            // This always returns false, so callers never take an iPhone X branch.
            return false;
		}
    }
}
