/*
 * Editor helpers that act on this object's hierarchy from the component's context menu, inactive
 * children included. The sprite and text commands move each tk2d sprite renderer or tk2dTextMesh
 * onto the sorting layer chosen by sortingLayer. ChangeSpriteScale logs each tk2dSprite's
 * collection name and resets the scale of sprites from the "MainUICollectionV2" collection to
 * 1,1,1.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Changetk2dSpriteSortingLayer : MonoBehaviour
{
    public SortingLayer sortingLayer = SortingLayer.Game;

    [ContextMenu("ChangeSpriteLayer")]
    public void ChangeSpriteSortingLayerName()
    {
        var sprites = transform.GetComponentsInChildren<tk2dBaseSprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].GetComponent<Renderer>().sortingLayerName = sortingLayer.ToString();
        }

    }
    [ContextMenu("ChangeTextLayer")]
    public void ChangeTextSortingLayerName()
    {
        var textMeshs = transform.GetComponentsInChildren<tk2dTextMesh>(true);
        for (int i = 0; i < textMeshs.Length; i++)
        {
            // Text meshes change layer through their own ChangeSortLayer, which takes the enum
            // value itself rather than its name string.
            textMeshs[i].ChangeSortLayer(sortingLayer);
        }

        var MeshSprites = transform.GetComponentsInChildren<tk2dTextMesh>(true);
        for (int i = 0; i < MeshSprites.Length; i++)
        {
            MeshSprites[i].ChangeSortLayer(sortingLayer);
        }

    }


    [ContextMenu("ChangeSpriteScale")]
    public void ChangeSpriteScale()
    {
        var sprites = transform.GetComponentsInChildren<tk2dSprite>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            Debug.Log(sprites[i].Collection.name);
            if (sprites[i].Collection.name == "MainUICollectionV2")
            {
                sprites[i].scale = new Vector3(1f, 1f, 1f);
            }
        }
    }

}
