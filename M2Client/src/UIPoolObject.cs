/*
 * Gives pooled UI objects a usable flag, and gives arrays of them a helper that treats null, empty
 * or a null first element as empty.
 */
using UnityEngine;

public abstract class UIPoolObject : MonoBehaviour {
    bool mUsable;

    public void SetUsable(bool usable) {
        mUsable = usable;
    }

    public bool IsUsable() {
        return mUsable;
    }
}

public static class UIPoolExt {
    public static bool IsEmpty(this UIPoolObject[] pools) {
        if (pools == null) {
            return true;
        }
        if (pools.Length <= 0) {
            return true;
        }
        // Only the first element is checked; later null entries are not looked at.
        if (pools[0] == null) {
            return true;
        }

        return false;
    }
}
