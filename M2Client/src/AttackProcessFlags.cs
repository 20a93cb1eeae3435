/*
 * Bit flags for attack processing; None is zero and Instant is bit 0.
 */
using UnityEngine;

[System.Flags]
public enum AttackProcessFlags
{
    None,
    Instant = 1 << 0
}
