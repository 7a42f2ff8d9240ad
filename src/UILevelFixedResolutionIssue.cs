/*
 * Sets the horizontal scale of this object's tk2d sprite once at start-up to suit one of several
 * known screen ratios. The vertical scale is always 1.4239.
 */
using UnityEngine;
using VellaDor.Utils;

public class UILevelFixedResolutionIssue : MonoBehaviour
{
    tk2dBaseSprite sprite;

	// Use this for initialization
	void Start ()
    {
        sprite = GetComponent<tk2dBaseSprite>();

        // Each test is independent, with a tolerance of 0.01, and a later match overwrites an
        // earlier one. For example, a ratio of 0.61 is within range of both 0.608 and 0.6147, so
        // it ends with x scale 1.01. A ratio that matches none of the tests leaves the scale
        // unchanged.
        if(Mathf.Abs(GameUtils.ScreenRatio()-0.75f)<=0.01f)
        {
            sprite.scale =new Vector3(1.25f,1.4239f,1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.625f) <= 0.01f)
        {
            sprite.scale = new Vector3(1.03f, 1.4239f, 1f);
        }


        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.608f) <= 0.01f)
        {
            sprite.scale = new Vector3(1f, 1.4239f, 1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.6147f) <= 0.01f)
        {
            sprite.scale = new Vector3(1.01f, 1.4239f, 1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.6667f) <= 0.01f)
        {
            sprite.scale = new Vector3(1.105f, 1.4239f, 1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.6486f) <= 0.01f)
        {
            sprite.scale = new Vector3(1.073f, 1.4239f, 1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.5844f) <= 0.01f)
        {
            sprite.scale = new Vector3(0.930f, 1.4239f, 1f);
        }

        if (Mathf.Abs(GameUtils.ScreenRatio() - 0.5f) <= 0.01f)
        {
            sprite.scale = new Vector3(0.945f, 1.4239f, 1f);
        }

    }
   
}
