// Stand-in for NGUI's UICamera: the UI event camera. Keeps the touch state the code reads and
// sends the UI events (OnPress, OnClick, ...) to an object, as NGUI's event path does; a run
// taps a button through Tap, which reaches only what NGUI's touch reaches (Touchable).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ControlScheme
    {
        Mouse,
        Touch,
        Controller,
    }

    public enum ClickNotification
    {
        None,
        Always,
        BasedOnDelta,
    }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject pressed;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    static List<UICamera> list = new List<UICamera>();
    public static List<MouseOrTouch> activeTouches = new List<MouseOrTouch>();
    public static MouseOrTouch currentTouch;
    static Camera sCurrentCamera;
    public static Vector3 lastWorldPosition;
    public static ControlScheme currentScheme = ControlScheme.Touch;

    public LayerMask eventReceiverMask = -1;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The first enabled UI camera.</summary>
    public static UICamera first { get { return list.Count > 0 ? list[0] : null; } }

    public static UICamera eventHandler { get { return first; } }

    /// <summary>The camera of the event being handled; between events, the main UI camera.</summary>
    public static Camera currentCamera
    {
        get { return sCurrentCamera != null ? sCurrentCamera : mainCamera; }
        set { sCurrentCamera = value; }
    }

    public static Camera mainCamera
    {
        get
        {
            UICamera cam = first;
            return cam != null ? cam.cachedCamera : null;
        }
    }

    void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    /// <summary>Drops every touch in progress.</summary>
    public static void ReleaseTouch()
    {
        activeTouches.Clear();
        currentTouch = null;
    }

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Whether a touch reaches the object: NGUI's raycast hits only an enabled collider, so an
    /// object whose colliders are all turned off (a disabled button) takes no touch; one without a
    /// collider (as the engine stand-in's placeholders are) takes it.
    /// </summary>
    public static bool Touchable(GameObject go)
    {
        Collider[] colliders = go.GetComponents<Collider>();
        return colliders.Length == 0 || Array.Exists(colliders, c => c.enabled);
    }

    /// <summary>
    /// A tap at a screen point on an object: press, release and click, with the touch state set
    /// as during a real touch; false (and nothing sent) when no touch reaches it (Touchable).
    /// </summary>
    public static bool Tap(GameObject go, Vector2 screenPos)
    {
        if (!Touchable(go)) return false;
        MouseOrTouch touch = new MouseOrTouch();
        touch.pos = screenPos;
        touch.pressed = go;
        currentTouch = touch;
        activeTouches.Add(touch);
        currentCamera = mainCamera;
        if (currentCamera != null) lastWorldPosition = currentCamera.ScreenToWorldPoint(screenPos);

        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        if (touch.clickNotification != ClickNotification.None) Notify(go, "OnClick", null);

        activeTouches.Remove(touch);
        if (currentTouch == touch) currentTouch = null;
        return true;
    }
}
