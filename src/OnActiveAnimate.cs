/*
 * Plays a short shrinking punch on the object's scale every time it is enabled, starting from and
 * returning to the scale it had when it woke.
 */
using UnityEngine;
using DG.Tweening;
using UnitySampleAssets.ImageEffects;
using VellaDor.Zombie;
using VellaDor.Utils;

public class OnActiveAnimate : MonoBehaviour {
    
    Vector3 onUpScale;
    public Vector3 onDownScale = new Vector3(-0.3f, -0.3f, -0.3f);
    public float tweenDuration = 0.4f;
    public int vibrato = 8;
    public float elasticity = 0.6f;
    public Ease ease = Ease.InOutBack;

    void Awake()
    {
        onUpScale = transform.localScale;
    }
    void OnEnable()
    {
        onDownScale = Vector3.one * -0.12f;
        transform.localScale = onUpScale;
        // Killing running tweens first stops an earlier punch from stacking when the object is
        // enabled again mid-animation.
        transform.DOKill();
        transform.DOPunchScale(onDownScale, 0.3f, 8, 0.5f)
            .SetEase(ease)
            .OnComplete(() =>
        {
            transform.localScale = onUpScale;
        });
    }
}
