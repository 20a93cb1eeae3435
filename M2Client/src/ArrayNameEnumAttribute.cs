/*
 * Unity PropertyAttribute that only stores the Type passed to its constructor.
 */
using System;
using UnityEngine;

public class ArrayNameEnumAttribute : PropertyAttribute
{
	public Type EnumType;

	public ArrayNameEnumAttribute(Type enumType)
	{
		EnumType = enumType;
	}
}
