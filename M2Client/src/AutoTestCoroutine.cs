/// <summary>
/// Declares an empty Unity component that adds no fields or methods of its own.
/// </summary>
public class AutoTestCoroutine : UnityEngine.MonoBehaviour
{
}
