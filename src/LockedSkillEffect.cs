/*
 * Plays a DOTween pop-up: the object grows from half to full size and drifts up while the text
 * fades in. Once the fade-in completes, it waits delayFade seconds, then fades out, shrinks back
 * to half and rises further.
 */
using VellaDor.Utilities;
using DG.Tweening;
using UnityEngine;

public class LockedSkillEffect : MonoBehaviour
{
    public tk2dBaseSprite sprite;
    public tk2dTextMesh textMesh;

    public void ShowFX(float delayFade = 1.5f)
    {
        gameObject.SetActive(true);

        textMesh.transform.localPosition = new Vector3(0f, 0f, 0f);
        
        // Killing running tweens first lets ShowFX restart mid-animation, so leftover tweens don't
        // overwrite the reset scale, colour and position.
        textMesh.DOKill();
        transform.DOKill();
        
        transform.localScale = Vector3.one / 2;
        textMesh.color = new Color(1f, 1f, 1f, 0.2f);
        
        
        
        transform.DOLocalMoveY(3f, 2f);
        textMesh.DOFade(1f, 0.6f).OnComplete(() =>
        {
        
            textMesh.DOFade(0, 0.6f).SetDelay(delayFade);
            transform.DOScale(Vector3.one/2, 0.4f).SetDelay(delayFade);
            transform.DOLocalMoveY(6f, 0.6f).SetDelay(delayFade);
        });

        transform.DOScale(Vector3.one, 0.4f);
    }
}
