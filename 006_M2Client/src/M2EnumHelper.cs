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
            // Keys are stored upper-case and compared ignoring case, so a table text written as the
            // enum's ToString (which may be any of the names that share a value) matches too.
            if (mLookup.TryGetValue(str, out state))
                return state;

            return defaultValue;
        }

        private Dictionary<string, T> GetStringToEnum()
        {
            Dictionary<string, T> lookup = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
            try
            {
                var e = Enum.GetValues(typeof(T)).GetEnumerator();
                while (e.MoveNext())
                {
                    // Enum members that share one value show up once each, so the last name listed
                    // for a value overwrites the earlier ones.
                    var state = e.Current.ToString();
                    state = state.ToUpper();
                    lookup[state] = (T)e.Current;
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
