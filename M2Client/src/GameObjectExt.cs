/*
 * Extension methods for Unity GameObjects, Components and Transforms: null-tolerant activation,
 * recursive layer assignment, name-based searches down the hierarchy, component lookup up the
 * hierarchy, get-or-add and removal of components, and placement relative to another transform.
 * The searches go through the nested generic Detail<T>, which keeps one reusable result list per
 * T; each call fills it from Unity and clears it before returning. SetPosition and
 * SetRelativePosition parent the transform to the target only briefly, so they can write values in
 * the target's local space and then restore the old parent.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;

public static class GameObjectExt
{
    #region active

    /// <summary>
    /// Skips a null or destroyed component, since Unity's overloaded == makes a destroyed object
    /// compare equal to null.
    /// </summary>
    static public void SafeSetActive(this Component obj, bool active)
    {
        if (obj == null)
            return;

        if (obj.gameObject == null)
            return;

        obj.gameObject.SetActive(active);
	}

    static public void SafeSetActive(this GameObject obj, bool active)
    {
        if (obj == null)
            return;

        obj.SetActive(active);
    }

    /// <summary>
    /// Flips activeSelf, the object's own flag rather than activeInHierarchy, so a child under an
    /// inactive parent still stays hidden after being toggled on.
    /// </summary>
    static public void ToggleActive(this GameObject obj)
    {
        if (obj == null)
            return;

        bool isActive = obj.activeSelf;
        obj.SetActive(!isActive);
    }

	/// <summary>
	/// Ignores null or empty names; any other name is resolved through LayerMask.NameToLayer and
	/// passed to the int overload.
	/// </summary>
	static public void SetLayer(this GameObject obj, string layerName, bool includeChildren = false)
	{
        if (string.IsNullOrEmpty(layerName))
            return;

		int layer = LayerMask.NameToLayer(layerName);

        SetLayer(obj, layer, includeChildren);
    }

	/// <summary>
	/// With includeChildren set, recurses depth-first, so every descendant, inactive ones included,
	/// gets the same layer.
	/// </summary>
	static public void SetLayer(this GameObject obj, int layer, bool includeChildren = false)
	{
		obj.layer = layer;

		if (includeChildren)
		{
			Transform transform = obj.transform;
			for (int i = 0; i < transform.childCount; i++)
				SetLayer(transform.GetChild(i).gameObject, layer, true);
		}
	}

    #endregion

    #region find

    /// <summary>
    /// Uses Detail&lt;Transform&gt; because every GameObject has a Transform, so every object under
    /// go, including go itself and inactive objects, is a candidate. Returns the first name match
    /// or null.
    /// </summary>
    static public GameObject FindInChildren(this GameObject go, string name, bool substring = false, bool ignoreCase = false)
    {
        return Detail<Transform>.FindInChildren(go, name, substring, ignoreCase);
    }

    /// <summary>
    /// Matches the same way as FindInChildren but returns every match in a new list, which is empty
    /// rather than null when nothing matches.
    /// </summary>
    static public List<GameObject> FindInChildrens(this GameObject go, string name, bool substring = false, bool ignoreCase = false)
    {
        return Detail<Transform>.FindInChildrens(go, name, substring, ignoreCase);
    }

    static public T FindInParent<T>(this MonoBehaviour behaviour) where T : Component
	{
        if (behaviour == null)
            return null;

		return FindInParent<T>(behaviour.transform);
    }

    static public T FindInParent<T>(this GameObject go) where T : Component
	{
		if (go == null)
			return null;

		return FindInParent<T>(go.transform);
    }

    static public T FindInParent<T>(this Transform trans) where T : Component
	{
        return Detail<T>.FindInParent(trans);
    }

	/// <summary>
	/// mResults is static per closed type T, so Detail&lt;Transform&gt; and any other T each keep
	/// their own buffer. Unity fills the buffer in place, which avoids allocating a list per
	/// search, and each method clears it before returning.
	/// </summary>
	private static class Detail<T> where T : Component
	{	
        private static List<T> mResults = new List<T>(10);

		static public GameObject FindInChildren(GameObject go, string name, bool substring = false, bool ignoreCase = false)
		{
			go.GetComponentsInChildren<T>(true, mResults);

            GameObject result = null;
            if (substring == false)
            {
                // Exact mode uses string.Compare with ignoreCase, which is culture-sensitive,
                // while substring mode below uses ordinal comparison.
                result = mResults.Where(c => { return string.Compare(c.gameObject.name, name, ignoreCase) == 0; }).Select(c => { return c.gameObject; }).FirstOrDefault();
            }
            else
            {
                StringComparison comparison = !ignoreCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                result = mResults.Where(c => { return c.gameObject.name.IndexOf(name, comparison) >= 0; }).Select(c => { return c.gameObject; }).FirstOrDefault();
            }

            mResults.Clear();

			return result;
		}	

		static public List<GameObject> FindInChildrens(GameObject go, string name, bool substring = false, bool ignoreCase = false)
		{
			go.GetComponentsInChildren<T>(true, mResults);

            List<GameObject> list = null;
            if (substring == false)
            {
                list = mResults.Where(c => { return string.Compare(c.gameObject.name, name, ignoreCase) == 0; }).Select(c => { return c.gameObject; }).ToList();
            }
            else
            {
                StringComparison comparison = !ignoreCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                list = mResults.Where(c => { return c.gameObject.name.IndexOf(name, comparison) >= 0; }).Select(c => { return c.gameObject; }).ToList();
            }

            mResults.Clear();
            return list;
        }

        /// <summary>
        /// GetComponentsInParent starts at trans itself, so the first entry is the closest match.
        /// Inactive ancestors are included.
        /// </summary>
        static public T FindInParent(Transform trans)
		{
			if (trans == null)
				return null;

            trans.GetComponentsInParent<T>(true, mResults);

            T result = mResults.Count <= 0 ? null : mResults[0];

            mResults.Clear();

			return result;
        }
	}

    #endregion

    #region script

    /// <summary>
    /// With set true, returns the existing T or adds one. With set false, destroys every T on the
    /// object and returns null; Destroy takes effect at the end of the frame, so GetComponent can
    /// still find them until then.
    /// </summary>
    static public T SetComponent<T>(this GameObject go, bool set = true) where T : Component
    {
        if (set)
        {
            T comp = go.GetComponent<T>();
            if (comp == null)
                comp = go.AddComponent<T>();
            return comp;
        }
        else
        {
            T[] comps = go.GetComponents<T>();
            foreach (var c in comps)
                UnityEngine.Object.Destroy(c);
        }

        return null;
    }

    /// <summary>
    /// Does the same get-or-add as SetComponent with set true.
    /// </summary>
    static public T SafeGetComponent<T>(this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		return comp;
    }

	/// <summary>
	/// Looks on comp's GameObject and adds T there when it is absent.
	/// </summary>
	static public T SafeGetComponent<T>(this Component comp) where T : Component
	{
		T newComp = comp.GetComponent<T>();
		if (newComp == null)
			newComp = comp.gameObject.AddComponent<T>();
		return newComp;
    }

    #endregion

    #region transform
    /// <summary>
    /// Takes the sign of Dot(Cross(right, dir), up), where dir is the normalized direction to
    /// target. A target lying in the plane of trans.right and trans.up, or at the same position (a
    /// zero direction), gives 0 and returns false.
    /// </summary>
    static public bool IsFront(this Transform trans, Transform target)
    {
        Vector3 targetDir = Vector3.Normalize(target.position - trans.position);
        Vector3 cross = Vector3.Cross(trans.right, targetDir);
        float dot = Vector3.Dot(cross, trans.up);
        if (dot == 0)
            return false;
        return dot > 0;
    }

    /// <summary>
    /// Resets to identity in the parent's space, so world values still follow the parent.
    /// </summary>
    static public void ResetLocal(this Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// SetParent keeps world values by default, so trans ends at target's world position and scale
    /// with identity world rotation. A null target instead zeroes the local position and scale
    /// under the current parent.
    /// </summary>
    static public void SetPosition(this Transform trans, Transform target)
    {
        if (trans == null)
            return;

        if (target == null)
        {
            trans.localPosition = Vector3.zero;
            trans.rotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            return;
        }

        Transform parent = trans.parent;
        trans.SetParent(target);
        trans.localPosition = Vector3.zero;
        trans.rotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        trans.SetParent(parent);
    }

    /// <summary>
    /// Works like SetPosition, except that trans stays a child of target.
    /// </summary>
    static public void SetParents(this Transform trans, Transform target)
    {
        if (trans == null)
            return;

        if (target == null)
        {
            trans.localPosition = Vector3.zero;
            trans.rotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            return;
        }

        trans.SetParent(target);
        trans.localPosition = Vector3.zero;
        trans.rotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// relative is applied in target's local space: a target at (10,0,0) with no rotation and unit
    /// scale, plus relative (0,2,0), puts trans at world (10,2,0). Rotation and scale are reset
    /// after the old parent is restored, so the scale is one in that parent's space.
    /// </summary>
    static public void SetRelativePosition(this Transform trans, Transform target, Vector3 relative)
    {
        if (trans == null)
            return;

        if (target == null)
        {
            trans.localPosition = Vector3.zero;
            trans.rotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            return;
        }

        Transform parent = trans.parent;

        trans.SetParent(target);
        trans.localPosition = relative;
        trans.SetParent(parent);
        trans.rotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// Rounds each local coordinate with Mathf.RoundToInt, which rounds halves to the even integer,
    /// so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    static public void RoundToIntPosition(this Transform trans)
    {
        Vector3 position = trans.localPosition;
        trans.localPosition = new Vector3(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.y), Mathf.RoundToInt(position.z));
    }

    #endregion
}
