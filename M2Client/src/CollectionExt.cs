using System.Collections.Generic;

/// <summary>
/// List helpers used by the client (CharacterPartsSystem builds its combine list with them).
/// </summary>
public static class CollectionExt
{
    /// <summary>
    /// Adds the item unless it is null; a missing part or weapon is skipped.
    /// </summary>
    public static void AddIfNotNull<T>(this List<T> list, T item) where T : class
    {
        if (item != null)
            list.Add(item);
    }

    /// <summary>
    /// Grows the list with default entries or trims its tail until it holds size items.
    /// </summary>
    public static void Resize<T>(this List<T> list, int size)
    {
        if (size < list.Count)
            list.RemoveRange(size, list.Count - size);
        while (list.Count < size)
            list.Add(default(T));
    }

    /// <summary>
    /// Shuffles in place (Fisher-Yates) with the engine's random generator.
    /// </summary>
    public static void Shuffle<T>(this List<T> list)
    {
        for (int i = list.Count - 1; i > 0; --i)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
