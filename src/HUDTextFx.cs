/*
 * Animates a pooled floating text in two stages. It fades in from near-zero opacity while scaling
 * up and rising by yOffset, then climbs a further 3 units, shrinks and fades out, and finally
 * deactivates and returns itself to the ObjectPool.
 */
using DG.Tweening;
using UnityEngine;

public class HUDTextFX : MonoBehaviour
{
    public tk2dTextMesh text;

    public static Color[] colorlist = { Color.red, new Color32(188, 0, 255, 255), new Color32(255, 47, 0, 255)};
    public void ShowFX(string text, Vector3 startPosition, Vector3 size, float yOffset, Color color)
    {
        // The requested size is cut to three quarters, and the second stage halves that again, so
        // a size of 2 peaks at 1.5 and ends at 0.75.
        size *= 0.75f;
        this.text.text = text;
        this.text.color = color;
        this.text.DOFade(0, 0.01f).OnComplete(() => {
            this.text.DOFade(1, 0.3f);
        });
        transform.position = startPosition;
        transform.DOScale(size, 0.4f).SetEase(Ease.OutBack).OnComplete(() => {
            transform.DOMoveY(startPosition.y + yOffset + 3f, 0.4f, false);
            transform.DOScale(size/2, 0.45f);
            this.text.DOFade(0, 0.5f).OnComplete(() => {
                gameObject.SetActive(false);
                ObjectPool.Recycle<HUDTextFX>(this);
            });
        });
        transform.DOMoveY(startPosition.y + yOffset, 0.4f,false);
    }
}
