/*
 * At Awake, finds the first shadow receiver on this object or its children, and registers itself
 * with ShadowSystem while enabled, so that receiver joins the projector manager. A holder with no
 * receiver is ignored.
 */
using UnityEngine;

public class ShadowReceiverHolder : MonoBehaviour
{
    private FastShadowReceiver.ReceiverBase mReceiver;
    public FastShadowReceiver.ReceiverBase Receiver { get { return mReceiver; } }

    public FastShadowReceiver.MeshShadowReceiver MeshReceiver
    {
        get
        {
            return mReceiver as FastShadowReceiver.MeshShadowReceiver;
        }
    }

    private void Awake()
    {
        mReceiver = GetComponentInChildren<FastShadowReceiver.ReceiverBase>();
    }

    private void OnEnable()
    {
        ShadowSystem.AddReceiverStatic(this);
    }

    private void OnDisable()
    {
        ShadowSystem.RemoveReceiverStatic(this);
    }
}
