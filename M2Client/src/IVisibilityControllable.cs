/*
 * Visibility contract with natural and forced-invisible flags, a current state and InitVisibility.
 */
using UnityEngine;

public interface IVisibilityControllable
{
    bool IsVisibleCurrently { get; }
    bool IsVisibleByNature { get; set; }
    bool IsForcedInvisible { get; set; }
    void InitVisibility();
}
