using System;
using System.Collections.Generic;


/// <summary>
/// Maps strings to enum values through one cached dictionary per enum type, built the first time
/// that type is asked for.
/// </summary>
public static class M2EnumHelper
{
    interface IEnumLookupData
    {
    }

    public class EnumLookupData<T> : IEnumLookupData
    {
        private Dictionary<string, T> mLookup = null;

        public EnumLookupData()
        {
            mLookup = GetStringToEnum();
        }

        public T Get(string str, T defaultValue)
        {
            // Null or empty text never reaches the lookup and yields the caller's default.
            if (string.IsNullOrEmpty(str))
                return defaultValue;

            T state;
            // Keys are stored upper-case and the lookup uses the default ordinal comparer, so the
            // text is upper-cased the same way before the lookup.
            if (mLookup.TryGetValue(str.ToUpper(), out state))
                return state;

            return defaultValue;
        }

        private Dictionary<string, T> GetStringToEnum()
        {
            Dictionary<string, T> lookup = new Dictionary<string, T>();
            try
            {
                foreach (var name in Enum.GetNames(typeof(T)))
                {
                    // Every member's name is a key, so the names that share one value all give it
                    // (a value's ToString is only one of them).
                    var state = name.ToUpper();
                    lookup[state] = (T)Enum.Parse(typeof(T), name);
                }
            }
            catch (System.Exception ex)
            {
                // If T is not an enum, GetValues throws; the error is logged and an empty table is
                // kept, so every lookup returns the default.
                UnityEngine.Debug.LogException(ex);
            }

            return lookup;
        }
    }


    static M2EnumHelper()
    {
        mLookUpDataDict = new Dictionary<Type, IEnumLookupData>();
    }

    private static Dictionary<Type, IEnumLookupData> mLookUpDataDict;

    static EnumLookupData<T> InitEnum<T>()
    {
        EnumLookupData<T> lookup = new EnumLookupData<T>();
        // Add throws if two threads build the same type at once, since the shared dictionary has
        // no lock.
        mLookUpDataDict.Add(typeof(T), lookup);
        return lookup;
    }

    public static T ToEnumFast<T>(this string str, T defaultValue = default(T))
    {
        IEnumLookupData data;
        EnumLookupData<T> lookup;

        if (mLookUpDataDict.TryGetValue(typeof(T), out data))
        {
            // The dictionary is keyed by typeof(T), so this cast always matches the stored type.
            lookup = data as EnumLookupData<T>;
        }
        else
        {
            lookup = InitEnum<T>();
        }

        return lookup.Get(str, defaultValue);
    }
}
