/*
 * Places the object once, in Awake, at one of two inspector-set local positions, picked by whether
 * GameUtils reports an iPhone X.
 */
using VellaDor.Utils;
using UnityEngine;

public class AdjustPosIphoneX : MonoBehaviour {
    // Use this for initialization
    public Vector3 iphoneXPos = new Vector3(0, 0, 0);
    public Vector3 normalPos = new Vector3(0, 0, 0);
    void Awake ()
    {
        if (GameUtils.IsiPhoneX())
        {
            transform.localPosition = iphoneXPos;
        }
        else {
            transform.localPosition = normalPos;
        }
    }
    
}
