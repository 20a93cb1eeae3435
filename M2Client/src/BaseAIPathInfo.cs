/*
 * Kinds of AI path step, and the interface a step implements to give its position, its epsilon and
 * whether it is done for a character.
 */
using UnityEngine;

public enum AIPathType
{
    GROUND,
    WARP,
    GATHERING,
    COMBATABLE,
}

public interface BaseAIPathInfo
{
    AIPathType Type { get; }
    Vector3 GetPosition();
    bool IsDone(M2CombatCharacterBase owner);
    float GetEpsilon();
}
