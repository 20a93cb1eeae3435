/*
 * Abstract subtype of UIRecyclingUpdater that adds no members of its own.
 */
using UnityEngine;

public abstract class UIRecyclingFlexibleUpdater : UIRecyclingUpdater
{

}
