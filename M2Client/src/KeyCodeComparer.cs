using System.Collections.Generic;

/// <summary>
/// Equality comparer for Unity KeyCode keys, using the int value as the hash.
/// </summary>
public struct KeyCodeComparer : IEqualityComparer<UnityEngine.KeyCode>
{
	#region IEqualityComparer implementation
	
	public bool Equals (UnityEngine.KeyCode x, UnityEngine.KeyCode y)
	{
		return x == y;
	}
	
	public int GetHashCode (UnityEngine.KeyCode obj)
	{
		return (int)obj;
	}
	
	#endregion
}
