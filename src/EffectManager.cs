/*
 * Holds a scene reference to a room-unlock effect object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EffectManager
{
    public GameObject roomUnlockFX;

}
