/*
 * Projects a material as a square decal through a CustomProjector on a child object and spins the
 * decal about Y over time. Awake removes any child Unity Projector, then finds or builds the
 * CustomProjector and gives it its own copy of Material tinted with Color. In play mode it also
 * attaches an AutoProjector, using a coroutine to wait until ProjectorManager.Instance exists.
 * Because the class runs in edit mode too, setup and destruction switch on Application.isPlaying.
 */
using FastShadowReceiver;
using System.Collections;

using UnityEngine;

[ExecuteInEditMode]
public class Decal : MonoBehaviour
{
    public Color Color = Color.white;
    public Material Material;
    public float Size = 1;
    public float RotateSpeed;
    public bool LocalRotation = true;

    private float mElapsedTime;

    private CustomProjector mProjector;

    private void Awake()
    {
        InitProjector();
    }

    private void OnDestroy()
    {
        if (mProjector != null)
        {
            mProjector.material = null;
        }
    }
        
    /// <summary>
    /// In play mode, makes each receiver rebuild once even if it is set to update only when the
    /// projector moves, then restores that flag.
    /// </summary>
    private void OnValidate()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        if (mProjector == null)
        {
            return;
        }

        var autoProjector = mProjector.GetComponent<AutoProjector>();
        if (autoProjector == null)
        {
            return;
        }

        var receivers = autoProjector.GetReceivers();
        for (int i = 0; i < receivers.Count; ++i)
        {
            var receiver = receivers[i] as MeshShadowReceiver;
            bool updateOnlyWhenMoved = receiver.updateOnlyWhenProjectorMoved;
            receiver.updateOnlyWhenProjectorMoved = false;
            receiver.UpdateReceiver();
            receiver.updateOnlyWhenProjectorMoved = updateOnlyWhenMoved;
        }
    }

    private void Update()
    {
        mElapsedTime += Time.deltaTime;

        // The angle grows with total elapsed time and replaces the whole rotation; for example,
        // RotateSpeed 90 after 2 seconds gives a 180 degree yaw.
        float angle = RotateSpeed * mElapsedTime;

        if (LocalRotation)
        {
            transform.localRotation = Quaternion.Euler(0, angle, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, angle, 0);
        }
    }

    private void InitProjector()
    {
        var oldProjector = this.GetComponentInChildren<UnityEngine.Projector>();
        if (oldProjector != null)
        {
            // Destroy is deferred and only valid in play mode, so edit mode uses DestroyImmediate.
            if (Application.isPlaying)
            {
                UnityEngine.Object.Destroy(oldProjector.gameObject);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(oldProjector.gameObject);
            }
        }

        mProjector = this.GetComponentInChildren<CustomProjector>();
        if (mProjector == null)
        {
            var obj = new GameObject("Projector");

            obj.transform.parent = this.gameObject.transform;
            obj.transform.localPosition = new Vector3(0, 0, 0);
            // The 90 degree X tilt points the projector's forward axis down, and near -1 with far
            // 1 gives a depth of 2 units centred on the decal.
            obj.transform.localRotation = Quaternion.Euler(90, 0, 0);
            mProjector = obj.AddComponent<CustomProjector>();
            mProjector.SetOrthographic(true);
            mProjector.SetNearClipPlane(-1);
            mProjector.SetFarClipPlane(1);
            mProjector.aspectRatio = 1f;
        }

        EnsureMaterial();

        // orthographicSize is a half-height; with aspect 1, Size 2 gives a 2 by 2 footprint.
        mProjector.orthographicSize = Size * 0.5f;

        // add auto projector component in play mode
        if (Application.isPlaying)
        {
            var autoProjector = mProjector.GetComponent<AutoProjector>();
            if (autoProjector == null)
            {
                // prevent adding in Awake
                if (ProjectorManager.Instance != null)
                {
                    mProjector.gameObject.AddComponent<AutoProjector>();
                }
                else
                {
                    StartCoroutine(AddAutoProjectorRoutine());
                }
            }
        }
    }

    private void EnsureMaterial()
    {
        if (mProjector == null)
        {
            return;
        }

        if (Material != null)
        {
            // A copy is made only when the projector has no material yet, so a later change to
            // Material does not replace an existing copy; the copy's shader is then re-resolved by
            // name.
            if (mProjector.material == null)
            {
                mProjector.material = new Material(Material);
                if (mProjector.material != null)
                {
                    mProjector.material.shader = Shader.Find(mProjector.material.shader.name);
                }
            }
        }
        else
        {
            // A null Material clears the projector's material.
            mProjector.material = null;
        }

        if (mProjector.material != null)
        {
            mProjector.material.color = Color;
        }
    }

    IEnumerator AddAutoProjectorRoutine()
    {
        // Polls once per frame until the manager exists; if the projector is gone by then, nothing
        // is added.
        while (ProjectorManager.Instance == null)
        {
            yield return null;
        }

        if (mProjector == null)
        {
            yield break;
        }

        var projectorObj = mProjector.gameObject;
        projectorObj.AddComponent<AutoProjector>();
    }
}
