/*
 * Component contract for hash codes, equality checks and restoring against a GameObject.
 */
using UnityEngine;


public interface ICombinableComponent {
    void RestoreComponent(GameObject go);

    int GetComponentHashCode();

    bool ComponentEquals(ICombinableComponent rhs);

}
