// Stand-in for NGUI's UIRoot: marks the top of a UI hierarchy.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
