/*
 * Snapshots scene state that a cutscene changes, so it can be put back afterwards. Each subclass
 * copies its values in SaveObject and writes the same values back in RestoreObject. SaveObject
 * must run first, because restoring before saving applies the fields' default values. The
 * subclasses cover a GameObject's active flag and local transform, a Camera's transform and
 * projection, an OrbitGameObject's camera plus its enabled flag, and the global fog settings.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public abstract class CutSceneRestoreObj
{
    protected CutSceneRestoreObj() { }
    public virtual void SaveObject() { }
    public virtual void RestoreObject() { }
}

public class CutSceneGameObject : CutSceneRestoreObj
{
    GameObject mObj;
    bool mActive;
    Vector3 mlocalPos;
    Vector3 mlocalScale;
    Quaternion mlocalRot;

    public CutSceneGameObject(GameObject obj) { mObj = obj; }

    public override void SaveObject()
    {
        mActive = mObj.activeSelf;
        mlocalPos = mObj.transform.localPosition;
        mlocalScale = mObj.transform.localScale;
        mlocalRot = mObj.transform.localRotation; 
    }

    public override void RestoreObject()
    {
        // Activation is restored before the transform. The transform values are local, so they
        // apply relative to whatever parent the object has at restore time.
        mObj.SetActive(mActive);
        mObj.transform.localPosition = mlocalPos;
        mObj.transform.localRotation = mlocalRot;
        mObj.transform.localScale = mlocalScale;

    }
}

public class CutSceneCamera : CutSceneRestoreObj
{
    Camera mObj;
    bool mActive;

    Vector3 mLocalPos;
    Vector3 mLocalScale;
    Quaternion mLocalRot;
    float mFov;
    float mFarClipPlane;
    float mNearClipPlane;

    public CutSceneCamera(Camera obj) { mObj = obj; }

    public override void SaveObject()
    {
        mActive = mObj.gameObject.activeSelf;
        mLocalPos = mObj.transform.localPosition;
        mLocalScale = mObj.transform.localScale;
        mLocalRot = mObj.transform.localRotation;
        mFov = mObj.fieldOfView;
        mFarClipPlane = mObj.farClipPlane;
        mNearClipPlane = mObj.nearClipPlane;
    }

    public override void RestoreObject()
    {
        // Only the activation of the camera's GameObject is saved and restored, not the Camera
        // component's enabled flag.
        mObj.gameObject.SetActive(mActive);
        mObj.transform.localPosition = mLocalPos;
        mObj.transform.localRotation = mLocalRot;
        mObj.transform.localScale = mLocalScale;
        mObj.fieldOfView = mFov;
        mObj.farClipPlane = mFarClipPlane;
        mObj.nearClipPlane = mNearClipPlane;
    }
}

public class CutSceneOrbitObject : CutSceneCamera
{
    OrbitGameObject mObj;
    bool mEnable;
    bool mForceEnable;
    /// <summary>
    /// obj must be non-null, because obj.Cam is read here to build the camera snapshot in the base
    /// class.
    /// </summary>
    public CutSceneOrbitObject(OrbitGameObject obj, bool forceEnable = false) : base(obj.Cam) { mObj = obj; mForceEnable = forceEnable; }
    public override void SaveObject()
    {
        base.SaveObject();
        mEnable = mObj.enabled;
    }
    public override void RestoreObject()
    {
        base.RestoreObject();
        // With forceEnable set, the orbit component ends up enabled even if it was disabled when
        // the snapshot was taken.
        mObj.enabled = mForceEnable ? true : mEnable;
    }
}
    
public class CutSceneRenderSetting_Fog : CutSceneRestoreObj
{
    bool mFog;
    Color mFogColor;
    FogMode mfogMode;
    float mFogStart;
    float mFogEnd;

    public CutSceneRenderSetting_Fog() { }

    public override void SaveObject()
    {
        base.SaveObject();

        // RenderSettings belongs to the active scene rather than to an object, so this snapshot
        // needs no target.
        mFog = RenderSettings.fog;
        mFogColor = RenderSettings.fogColor;
        mfogMode = RenderSettings.fogMode;
        mFogStart = RenderSettings.fogStartDistance;
        mFogEnd = RenderSettings.fogEndDistance;
    }
    public override void RestoreObject()
    {
        base.RestoreObject();

        RenderSettings.fog = mFog;
        RenderSettings.fogColor = mFogColor;
        RenderSettings.fogMode = mfogMode;
        RenderSettings.fogStartDistance = mFogStart;
        RenderSettings.fogEndDistance = mFogEnd;
    }
}
