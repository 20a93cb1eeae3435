/*
 * Extension helpers that set or clear only the given bits of a Unity object's hideFlags.
 * HideFlagsSet picks the OR path or the AND-NOT path by value.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace PrefabEvolution
{
	internal static class PEHideFlagsUtility
	{
		internal static void HideFlagsSet(this Object obj, HideFlags flags, bool value)
		{
			if (value)
			{
				AddHideFlags(obj, flags);
			}
			else
			{
				RemoveHideFlags(obj, flags);
			}
		}

		internal static void AddHideFlags(this Object obj, HideFlags flags)
		{
			obj.hideFlags = obj.hideFlags | flags;
		}

		internal static void RemoveHideFlags(this Object obj, HideFlags flags)
		{
			// For example, removing HideInHierarchy from HideInHierarchy | DontSave leaves only
			// DontSave.
			obj.hideFlags = obj.hideFlags & ~flags;
		}
	}
}
