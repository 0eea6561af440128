/*
 * Turns mouse button 0, polled in LateUpdate, into start, move and end callbacks for subclasses,
 * plus a one-time long-press callback. Fields track whether a touch is in progress, where it
 * began, the previous frame's position and its start time; duration and delta are recomputed every
 * frame before branching. While the button is held, SetTouchTypeAndTriggerEvent can promote the
 * touch to TouchLong, and release calls OnTouchEnd and then resets the state. Raycast helpers map
 * a screen position to hit objects through the assigned camera.
 */
using UnityEngine;

public abstract class TouchHandler : MonoBehaviour {

    [SerializeField]
    protected  Camera cam = null;
    bool touchStarted = false;
    bool touchIsMoving = false;
    bool touchEnded = false;
    float touchStartTime = 0;
    float duration = 0;
    /// <summary>
    /// When true, OnTouchMoved fires on every held frame after the first; when false, only on
    /// frames where the pointer moved.
    /// </summary>
    public bool isTouchMovedConstantlyCalled = false;
    ScreenTouchType touchType;
    private Vector3 initialMousePos = Vector3.zero;
    private Vector3 currMousePos = Vector3.zero;
    private Vector3 prevMousePos = Vector3.zero;
    private Vector3 deltaMove = Vector3.zero;

    [SerializeField]
    protected float touchLongTriggTime = 0;
    bool touchLongIsDone = false;
    [SerializeField]
    protected float touchLongSensitivity = 20;

    protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);
    protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);
    protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);

    protected virtual void OnTouchLong() { }

    public enum ScreenTouchType { TouchNormal, TouchLong };

    public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
    {
        return cam.ScreenToWorldPoint(tapPosition);
    }

    public GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        if (cam != null)
        {
            RaycastHit hit;
            if (Physics.Raycast(cam.ScreenPointToRay(tapPosition), out hit, cam.far * 2))
            {
                return hit.transform.gameObject;
            }
            else
            {
                return null;
            }
        }
        return null;
    }
    
    public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
    {
        if (cam != null)
        {
            // Returns null rather than an empty array when the ray hits nothing, so callers must
            // check for null.
            RaycastHit[] hit = Physics.RaycastAll(cam.ScreenPointToRay(tapPosition), cam.far * 2);
            if (hit.Length > 0)
            {
                GameObject[] gameObjs = new GameObject[hit.Length];
                for (int i = 0; i < hit.Length; i++)
                {
                    gameObjs[i] = hit[i].transform.gameObject;
                }
                return gameObjs;
            }
            else
            {
                Debug.LogError("No gameObjs is under touch");
                return null;
            }
        }
        return null;
    }

    void LateUpdate()
    {
        currMousePos = Input.mousePosition;
        duration = Time.time - touchStartTime;
        // Computed before branching, so on a held frame deltaMove is the movement since the
        // previous frame's prevMousePos.
        deltaMove = currMousePos - prevMousePos;
        // The start frame only records positions and time; OnTouchMoved first runs on the next
        // held frame.
        if (Input.GetMouseButton(0) && !touchStarted)
        {
            currMousePos = Input.mousePosition;
            touchStarted = true;
            prevMousePos = currMousePos;
            initialMousePos = currMousePos;
            touchStartTime = Time.time;
            OnTouchStart(currMousePos, touchType);
        }
        else if (Input.GetMouseButton(0) && touchStarted)
        {
            touchIsMoving = true;
            SetTouchTypeAndTriggerEvent();
            prevMousePos = currMousePos;
            if (isTouchMovedConstantlyCalled)
            {
                OnTouchMoved(currMousePos, deltaMove, duration, touchType);
            }
            else if (deltaMove != Vector3.zero)
            {
                OnTouchMoved(currMousePos, deltaMove, duration, touchType);
            }
        }
        else if (Input.GetMouseButton(0) == false)
        {
            // Keeps OnTouchEnd from firing on every frame the button stays up.
            if (touchStarted || touchIsMoving)
            {
                // OnTouchEnd gets this touch's type before the state is reset.
                OnTouchEnd(currMousePos, duration, touchType);
                ResetAllVarOnTouchEnd();
            }
        }
    }

    void SetTouchTypeAndTriggerEvent()
    {
        float dist = Vector3.Distance(initialMousePos, currMousePos);
        // With touchLongTriggTime 0.5 and touchLongSensitivity 20, a touch held 0.6 s within 10 px
        // of its start becomes TouchLong and calls OnTouchLong once; at 30 px away it stays
        // TouchNormal until it comes back within 20 px while still held.
        if (touchLongIsDone == false && (dist <= touchLongSensitivity && duration >= touchLongTriggTime))
        {
            touchType = ScreenTouchType.TouchLong;
            OnTouchLong();
            touchLongIsDone = true;
        }
    }

    void ResetAllVarOnTouchEnd()
    {
        touchStarted = false;
        touchIsMoving = false;
        touchLongIsDone = false;
        touchType = ScreenTouchType.TouchNormal;
        prevMousePos = Vector3.zero;
        initialMousePos = Vector3.zero;
    }

    public ScreenTouchType TouchType
    {
        get { return touchType; }
        set { touchType = value; }
    }

    public Camera Cam
    {
        get { return cam; }
        set { cam = value; }
    }

    public bool IsTouchMovedConstantlyCalled
    {
        get { return isTouchMovedConstantlyCalled; }
        set { isTouchMovedConstantlyCalled = value; }
    }
}
