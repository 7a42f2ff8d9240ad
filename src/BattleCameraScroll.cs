/*
 * Scrolls the battle camera sideways by swipe and switches it between two zoom levels. Pressing
 * btn hooks UpdateCamPosition onto the tk2dUIManager input-update event. While the finger is down,
 * the camera moves opposite to the finger and stays between battleCamOriginalX and MaxXPosition.
 * After release it glides with a decaying velocity until it nearly stops or passes a bound, then
 * it unhooks itself. Zoom clicks and new touches are ignored while zoomCompleted is false, and
 * only the zoom size tweens set it back to true.
 */
using DG.Tweening;
using System;
using UnityEngine;

[ExecuteInEditMode]
public class BattleCameraScroll : MonoBehaviour
{
    /// <summary>
    /// Static, so this right-hand limit on camera x is shared by every instance.
    /// </summary>
    public static int MaxXPosition = 80;
    public Camera battleCam;
    public tk2dUIItem btn;
    public tk2dUIItem btnZoom;
    public bool isTouchDown;
    public bool zoomCompleted;
    public bool zoomUp = true;
    public bool isMoving;
    public Vector3 originalBattleCamPosition;
    private Vector3 previousPosition;
    private Vector3 nextPosition;
    private Vector3 currTouchPosLocal;
    private Vector3 preTouchPosLcal;
    public float destValue;
    /// <summary>
    /// スワイプ操作時Setting value保する変数。
    /// </summary>
    [SerializeField]
    private float swipeCurrVelocity;
    /// <summary>
    /// Set once the glide has unhooked UpdateCamPosition itself, so the next touch just re-adds the
    /// handler.
    /// </summary>
    private bool isReleaseUpdateEvent = false;
    /// <summary>
    /// Left limit for camera x: 0 normally, -8 while zoomed in, so the shifted camera can still
    /// scroll back.
    /// </summary>
    private float battleCamOriginalX = 0;

    void Awake()
    {
        // Captured in Awake, before Start, so it records the camera's scene position before any
        // scroll or zoom moves it.
        originalBattleCamPosition = this.battleCam.transform.position;
    }
    // Use this for initialization
    void Start ()
	{
        btn.OnDown += Btn_OnDown;
        btn.OnRelease += Btn_OnRelease;
        btnZoom.OnClick += BtnZoom_OnClick;
        previousPosition = Vector2.zero;
        nextPosition = this.battleCam.transform.position;
    }

    private void BtnZoom_OnClick()
    {
        if (!zoomCompleted)
            return;
        zoomCompleted = false;
        if (zoomUp)
        {
            // Zoom in: the orthographic size tweens to 30 over 1s and the camera slides 8 left and
            // 14 down. Only the size tween re-enables input, so the next click waits the full
            // second.
            DOTween.To(() => battleCam.orthographicSize, x => battleCam.orthographicSize = x, 30, 1f).SetEase(Ease.OutCubic).OnComplete(() => zoomCompleted = true);
            battleCam.transform.DOLocalMoveX(battleCam.transform.position.x - 8, 0.5f).SetEase(Ease.OutBack);
            battleCam.transform.DOLocalMoveY(battleCam.transform.position.y - 14, 0.5f).SetEase(Ease.OutBack);
            battleCamOriginalX = -8;
        }
        else
        {
            battleCamOriginalX = 0;
            // Zoom out: the size goes back to 48 after a 0.1s delay and the camera slides back by
            // +8 and +14. The left limit is restored first.
            DOTween.To(() => battleCam.orthographicSize, x => battleCam.orthographicSize = x, 48, 0.6f)
                .SetDelay(0.1f)
                .SetEase(Ease.InSine).OnComplete(() => zoomCompleted = true);

            battleCam.transform.DOLocalMoveX(battleCam.transform.position.x + 8, 0.5f).SetEase(Ease.OutBack);
            battleCam.transform.DOLocalMoveY(battleCam.transform.position.y + 14, 0.5f).SetEase(Ease.OutBack);

        }
        zoomUp = !zoomUp;

    }

    private void Btn_OnRelease()
    {
        isTouchDown = false;
    }

    private void Btn_OnDown()
    {
        try
        {
            if (!zoomCompleted || this == null)
                return;
            // The touch point is taken in this object's local space, so drag deltas are measured
            // in the button's own units.
            currTouchPosLocal = transform.InverseTransformPoint(CalculatePosition());
            if (!isTouchDown)
            {
                // Removing before adding keeps a single subscription when a new touch lands while
                // the previous glide is still hooked.
                if (!isReleaseUpdateEvent)
                    tk2dUIManager.Instance.OnInputUpdate -= UpdateCamPosition;
                tk2dUIManager.Instance.OnInputUpdate += UpdateCamPosition;
                isMoving = true;
                isReleaseUpdateEvent = false;
            }
            // Resetting the previous point makes the first update after touch-down produce a zero
            // delta.
            preTouchPosLcal = currTouchPosLocal;
            isTouchDown = true;
        }
        catch(Exception)
        {
        }
    }

    void UpdateCamPosition()
    {
        UpdateSwipeScrollDestintationPosition();
    }

    void UpdateSwipeScrollDestintationPosition()
    {
        // Unity's null check is true once this component is destroyed, so a callback still
        // registered on the manager returns here.
        if (this == null)
            return;
        currTouchPosLocal = transform.InverseTransformPoint(CalculatePosition());
        Vector2 delta = Vector2.zero;
        if (!isTouchDown)
        {
            // The glide shrinks velocity by a lerp factor of deltaTime×6.6. At 60 fps that is
            // about 0.11, so a velocity of 2 becomes about 1.78 on the next update.
            battleCam.transform.position += Vector3.left * swipeCurrVelocity;
            swipeCurrVelocity = Mathf.Lerp(swipeCurrVelocity, 0f, tk2dUITime.deltaTime * 6.6f);

            // The glide ends when velocity falls below 0.001 or x leaves the range. The camera is
            // snapped back to the crossed limit, velocity is zeroed and the handler unhooks
            // itself.
            if (Mathf.Abs(swipeCurrVelocity) < 0.001f || battleCam.transform.position.x < battleCamOriginalX || battleCam.transform.position.x > MaxXPosition)
            {
                isReleaseUpdateEvent = true;
                if (battleCam.transform.position.x < battleCamOriginalX)
                    battleCam.transform.position -= Vector3.right * (battleCam.transform.position.x - battleCamOriginalX);
                if (battleCam.transform.position.x > MaxXPosition)
                    battleCam.transform.position -= Vector3.right * (battleCam.transform.position.x - MaxXPosition);
                swipeCurrVelocity = 0;
                tk2dUIManager.Instance.OnInputUpdate -= UpdateCamPosition;
                isMoving = false;
            }
        }
        else
        {
            // Release velocity is the last finger x step times 1.25, so a 0.4 step becomes a glide
            // of 0.5 per update.
            swipeCurrVelocity = (currTouchPosLocal.x - preTouchPosLcal.x) * (1.25f);
            delta = (currTouchPosLocal - preTouchPosLcal);
            // A drag step that would leave the range is dropped whole, not applied partially. With
            // the camera at 79 and delta.x of -2, the target 81 exceeds 80, so the camera stays
            // put.
            if (!(battleCam.transform.position.x + -1 * delta.x < battleCamOriginalX || battleCam.transform.position.x + -1 * delta.x > MaxXPosition))
            {
                battleCam.transform.position += Vector3.left * delta.x;
                if (battleCam.transform.position.x < battleCamOriginalX)
                    battleCam.transform.position -= Vector3.right * (battleCam.transform.position.x - battleCamOriginalX);
                if (battleCam.transform.position.x > MaxXPosition)
                    battleCam.transform.position -= Vector3.right * (battleCam.transform.position.x - MaxXPosition);
            }
        }
        // Stored for the next update's delta in both the drag and the glide branch.
        preTouchPosLcal = currTouchPosLocal;
    }

    private Vector3 CalculatePosition()
    {
        var touch = btn.Touch;
        Vector2 fingerPos = touch.position;
        Camera ourCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the distance from the UI camera to this object, so the finger maps
        // onto this object's plane. Then z is forced to match it exactly.
        Vector3 vec = ourCamera.ScreenToWorldPoint(new Vector3(fingerPos.x, fingerPos.y, transform.position.z - ourCamera.transform.position.z));
        vec.z = transform.position.z;
        return vec;
    }
}
