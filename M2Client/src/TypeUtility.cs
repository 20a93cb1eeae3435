using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System;

/// <summary>
/// 利用Emit快速进行类型变量的存取操作
/// </summary>
public static class TypeUtility<ObjectType>
{
	/// <summary>
	/// One cache per ObjectType, keyed only by field name. The first delegate stored for a name is
	/// returned for later MemberType requests; a delegate of another MemberType replaces it.
	/// </summary>
	static Dictionary<string, Delegate> _Getters = new Dictionary<string, Delegate>();
	static Dictionary<string, Delegate> _Setters = new Dictionary<string, Delegate>();

	public static MemberGetter<ObjectType, MemberType> GetGetter<MemberType>(string memberName)
	{
		if (string.IsNullOrEmpty(memberName) == true)
			return null;

		Type targetType = typeof(ObjectType);
		// Only public instance fields are found, because GetField is called with its default
		// lookup.
		FieldInfo finfo = targetType.GetField(memberName);
		if (null != finfo)
		{
			// The method is owned by targetType so it can read its fields; ObjectType is passed by
			// value, so for value types the field is read from a copy.
			DynamicMethod method = new DynamicMethod("Get" + memberName, typeof(MemberType), new Type[] { targetType }, targetType);
			ILGenerator generator = method.GetILGenerator();
			generator.Emit(OpCodes.Ldarg_0);
			generator.Emit(OpCodes.Ldfld, finfo);
			generator.Emit(OpCodes.Ret);
			return (MemberGetter<ObjectType, MemberType>)method.CreateDelegate(typeof(MemberGetter<ObjectType, MemberType>));
		}

		return null;
	}

	public static MemberSetter<ObjectType, MemberType> GetSetter<MemberType>(string memberName)
	{
		if (string.IsNullOrEmpty(memberName) == true)
			return null;

		Type targetType = typeof(ObjectType);
		FieldInfo finfo = targetType.GetField(memberName);
		if (null != finfo)
		{
			Type memberType = typeof(MemberType);
			// Both checks return null rather than emit a store that would fail at runtime.
			if (finfo.DeclaringType.IsAssignableFrom(targetType) == false) return null;
            if (finfo.FieldType.IsAssignableFrom(memberType) == false) return null;

			// The final true skips visibility checks, so non-public field types can also be
			// written.
			DynamicMethod method = new DynamicMethod("Set" + memberName, typeof(void), new Type[] { targetType, memberType }, finfo.DeclaringType.Module, true);
			ILGenerator generator = method.GetILGenerator();
			generator.Emit(OpCodes.Ldarg_0);
			generator.Emit(OpCodes.Ldarg_1);
			generator.Emit(OpCodes.Stfld, finfo);
			generator.Emit(OpCodes.Ret);
			return (MemberSetter<ObjectType, MemberType>)method.CreateDelegate(typeof(MemberSetter<ObjectType, MemberType>));
		}

		return null;
	}

	public static MemberGetter<ObjectType, MemberType> GetCachedGetter<MemberType>(string memberName)
	{
		// try to get from the cache (in case the delegate is already added)
		if (_Getters.ContainsKey(memberName) == true && (_Getters[memberName] == null || _Getters[memberName] is MemberGetter<ObjectType, MemberType>))
			return (MemberGetter<ObjectType, MemberType>)_Getters[memberName];

		// not found, create and insert
		MemberGetter<ObjectType, MemberType> getter = GetGetter<MemberType>(memberName);

		// lock the table before inserting (in case the value was already added in the meantime)
		lock (_Getters)
		{
			// A null result is also cached, so a missing field is not looked up again.
			_Getters[memberName] = getter;
		}

		return getter;
	}

    public static MemberSetter<ObjectType, MemberType> GetCachedSetter<MemberType>(string memberName)
    {
        // try to get from the cache (in case the delegate is already added)
        // A null is not taken from the cache: whether a setter exists depends on MemberType.
        if (_Setters.ContainsKey(memberName) && _Setters[memberName] is MemberSetter<ObjectType, MemberType>)
            return (MemberSetter<ObjectType, MemberType>)_Setters[memberName];
        

        // not found, create and insert
        MemberSetter<ObjectType, MemberType> setter = GetSetter<MemberType>(memberName);

        // lock the table before inserting (in case the value was already added in the meantime)
        lock (_Setters)
        {
            _Setters[memberName] = setter;
        }

        return setter;
    }    
}
