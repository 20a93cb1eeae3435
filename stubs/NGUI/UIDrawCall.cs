// Stand-in for NGUI's UIDrawCall: the render batch of a panel (none exist, nothing is drawn).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public int renderQueue;
}
