/*
 * Turns touch gestures into camera commands on SEHCameraLogic.Instance.pFollow. Each frame,
 * ControllerLogic picks either a two-finger pinch, handled by TouchFov, or a one-finger drag,
 * handled by TouchAction. Touches that start over UI are ignored. The drag finger's index is kept
 * in mMouseIndex across frames and is cleared when that touch ends or the touch count falls to it
 * or below.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputSlide : MonoBehaviour
{
    Vector2 mPosVal;
    SEHCameraLogic mSEHCamera;
    Vector2 mPosOldFov1;
    Vector2 mPosOldFov2;
    int mMouseIndex = -1;
    List<RaycastResult> mListResult = new List<RaycastResult>();

    void Update()
    {
        // The camera is looked up lazily, and the frame that finds it returns early, so input
        // handling starts on the next frame.
        if (mSEHCamera == null)
        {
            mSEHCamera = SEHCameraLogic.Instance;
            return;
        }

        ControllerLogic();
    }

    bool IsPointerOverUIObject(Vector3 mousePos)
    {
        // A hit from any raycaster registered with the current EventSystem counts as over UI; the
        // result list is reused so no new list is built per check.
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(mousePos.x, mousePos.y);
        mListResult.Clear();
        EventSystem.current.RaycastAll(eventData, mListResult);
        return mListResult.Count > 0;
    }

    void ControllerLogic()
    {
        Vector3 touchPos;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                touchPos = Input.GetTouch(0).position;
                if (IsPointerOverUIObject(touchPos))
                {
                    return;
                }
                mMouseIndex = 0;
            }
        }
        else if (Input.touchCount > 1)
        {
            // A pinch needs both of the first two touches to be moving and neither to be over UI,
            // and it then replaces drag handling for this frame.
            if (Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (!IsPointerOverUIObject(Input.GetTouch(0).position) && !IsPointerOverUIObject(Input.GetTouch(1).position))
                {
                    TouchFov();
                    return;
                }
            }

            // Otherwise the first touch that began this frame outside UI becomes the drag finger;
            // if none began, a finger already being tracked keeps its index.
            for (int i = 0, iMax = Input.touchCount; i < iMax; ++i)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    touchPos = Input.GetTouch(i).position;
                    if (IsPointerOverUIObject(touchPos))
                    {
                        continue;
                    }
                    mMouseIndex = i;
                    break;
                }
            }
        }

        if (mMouseIndex >= Input.touchCount)
        {
            mMouseIndex = -1;
        }

        if (mMouseIndex != -1)
        {
            TouchAction(mMouseIndex);
        }
    }

    void TouchFov()
    {
        Vector2 pos1 = Input.GetTouch(0).position;
        Vector2 pos2 = Input.GetTouch(1).position;
        // The pinch amount is the current finger distance times 0.45, and it is positive when the
        // fingers moved apart since the last pinch frame: at 200 px apart while spreading it calls
        // SetFov(90), and while closing SetFov(-90).
        if (IsEnlarge(mPosOldFov1, mPosOldFov2, pos1, pos2))
        {
            mSEHCamera.pFollow.SetFov(Vector2.Distance(pos1, pos2) * 0.45f);
        }
        else
        {
            mSEHCamera.pFollow.SetFov(Vector2.Distance(pos1, pos2) * 0.45f * -1.0f);
        }
        mPosOldFov1 = pos1;
        mPosOldFov2 = pos2;
    }

    void TouchAction(int mouseIndex)
    {
        mPosVal = Input.GetTouch(mouseIndex).deltaPosition;
        // The larger axis of this frame's delta decides the command, so a delta of (40, 10) gives
        // SetTurnRight(2). Positive deltas up to 1 are ignored as a small dead zone.
        if (Mathf.Abs(mPosVal.x) > Mathf.Abs(mPosVal.y))
        {
            if (mPosVal.x > 1.0f)
            {
                mSEHCamera.pFollow.SetTurnRight(Mathf.Abs(mPosVal.x) * 0.05f);
            }
            else if (mPosVal.x < 0.0f)
            {
                mSEHCamera.pFollow.SetTurnLeft(Mathf.Abs(mPosVal.x) * 0.05f);
            }
        }
        else if (mPosVal.y > 1.0f)
        {
            mSEHCamera.pFollow.SetPullUp();
        }
        else if (mPosVal.y < 0.0f)
        {
            mSEHCamera.pFollow.SetDropDown();
        }

        if (Input.GetTouch(mouseIndex).phase == TouchPhase.Ended)
        {
            mMouseIndex = -1;
        }
    }

    bool IsEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float oldDis = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float newDis = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (oldDis < newDis)
        {
            return true;
        }
        return false;
    }
}
