/*
 * Turns on the Xffect component of a game object, when it has one, with auto-destroy and edit view
 * off, unpaused, and the caller's off-screen update choice.
 */
using UnityEngine;
using Xft;

public static class EffectHelper
{
    public static void InitXffect(GameObject obj, bool updateWhenOffScreen)
    {
            XffectComponent component = obj.GetComponent<XffectComponent>();
        if (component != null)
        {
                component.AutoDestroy = false;
                component.EditView = false;
                component.UpdateWhenOffScreen = updateWhenOffScreen;
                component.Paused = false;
                component.Active();
        }
    }
}
