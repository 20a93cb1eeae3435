/*
 * Empty component: it declares no fields and no Unity callbacks.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{

    
}
