using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

/*
	Copy specified memberfields and property values from one object to another. 
	
	1) Deep copies all fields
	2) Handles arrays
	3) Handles generic Lists
	
	Provide at least two objects and optionally a comma delmited list of properties to exclude.
	The 'toObject' fields/properties are updated with the from values
	Property names are case sensitive.
	
	DeepCopyUtility.CopyObjectData(fromCustomer,toCustomer,"Addresses",BindingFlags.Public | BindingFlags.Instance);
*/

public static class DeepCopyUtility
{
    // The objects whose copy is under way, with their copies: a member that refers back to one of
    // them (a child's parent) is set to its copy instead of being copied again without end.
    [ThreadStatic]
    private static Dictionary<object, object> sCopiesUnderWay;

    /// <summary>
    /// Completely deep copys a single object.
    /// Uses early constrained generics T. T is both the source and the target!
    /// </summary>
    public static T Clone<T>(T source) where T : new()
    {
        // T needs a parameterless constructor; only public instance members are copied into the
        // fresh instance.
        T target = new T();

        CopyObjectData(source, target);
        return target;
    }

    /// <summary>
    /// Internal Deep Copy Implementation
    /// (http://www.codeproject.com/KB/cs/objectcopier_Ppart2.aspx)
    /// Modified to work for source and target objects sharing the same type
    /// Copy an object's data to another object of the same type.
    /// If the object implement IList(T) also copy the collection data.
    /// http://flylib.com/books/en/3.223.1.150/1/
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public static void CopyObjectData(object source, object target)
    {
        // Defaults to public instance members with nothing excluded.
        CopyObjectData(source, target, String.Empty, BindingFlags.Public | BindingFlags.Instance);
    }

    public static void CopyObjectData(object source, object target, string excludedProperties, BindingFlags memberAccess)
    {
        // Stays null for an empty list; the exclusion check repeats the same IsNullOrEmpty test,
        // so Contains is never called on null.
        string[] excluded = null;
        if (!String.IsNullOrEmpty(excludedProperties))
        {
            // Split into comma (",") separated list
            excluded = excludedProperties.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
        }

        if (sCopiesUnderWay == null)
        {
            sCopiesUnderWay = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        }
        sCopiesUnderWay[source] = target;

        // Members come from the target's type and are looked up in the source by name, so the two
        // objects may be of different types.
        var sourceMembers = target.GetType().GetMembers(memberAccess);

        foreach (MemberInfo targetMember in sourceMembers)
        {
            string memberName = targetMember.Name;

            // Skip over excluded properties.
            if (!string.IsNullOrEmpty(excludedProperties) && excluded.Contains(memberName))
            {
                continue;
            }

            if (targetMember.MemberType == MemberTypes.Field)
            {
                FieldInfo targetField = targetMember as System.Reflection.FieldInfo;
                // The source field is looked up with the same memberAccess flags.
                FieldInfo sourceField = source.GetType().GetField(memberName, memberAccess);

                // Skip this member if it doesn't exist in the source object.
                if (sourceField == null)
                {
                    continue;
                }

                var sourceValue = sourceField.GetValue(source);

                // Skip this member if it has a null value.
                if (sourceValue == null)
                {
                    // A null source value leaves the target member as it was, never clearing it.
                    continue;
                }

                Type sourceFieldType = sourceField.FieldType;
                Type targetFieldType = targetField.FieldType;

                //
                // There are 2 generic cases:
                //  * Dealing with simple non generic types: .NET types such as: String, Decimal, or custom classes or structs.
                //  * Dealing with complex Types such as Arrays, or Lists; or Dictionaries. 
                //

                // -----------------------------------------------------
                // Source and target are both arrays.
                // Last section is dedicated for: Array, List, Dictionary.
                if (sourceFieldType.IsArray && targetFieldType.IsArray)
                {
                    CopyArray(source, target, memberAccess, targetField, sourceField, sourceValue);
                }

                // -------------------------------------------------------------
                // Source and target are both generic lists.
                // Last section is dedicated for: Array, List, Dictionary.
                if (sourceFieldType.IsGenericType && sourceFieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    CopyList(source, target, memberAccess, targetField, sourceField, sourceValue);
                }
                // ----------------------------------------------------------
                // Source member is a class other than List.
                else if (sourceFieldType.IsClass)
                {
                    // The target's existing instance is reused, so nested objects already present
                    // are updated in place.
                    var targetValue = targetField.GetValue(target);

                    CopySingleData(source, target, memberAccess, targetField, sourceField, targetValue, sourceValue);
                }

                // ----------------------------------------------------------
                // Source and target are the same type.
                else if (targetFieldType.FullName == sourceFieldType.FullName)
                {
                    // Non-class values whose type names match are assigned directly as a boxed
                    // copy.
                    targetField.SetValue(target, sourceValue);
                }
                else if (targetFieldType.IsEnum && sourceFieldType.IsEnum)
                {
                    // Conversion goes by name: source value Two maps to the target's Two whatever
                    // its number. A value without a name prints as digits, which Enum.Parse also
                    // accepts.
                    try
                    {
                        //because integer enum default is 0, 0 maps to empty string so parse everything.
                        object enumVal = Enum.Parse(targetFieldType, sourceValue.ToString());
                        targetField.SetValue(target, enumVal);
                    }
                    catch
                    {
                        // Cast to int and let truncation happen.
                        targetField.SetValue(target, (int)sourceValue);
                    }
                }
            }
            else if (targetMember.MemberType == MemberTypes.Property)
            {
                PropertyInfo targetField = targetMember as System.Reflection.PropertyInfo;
                if (targetField.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                // Like the field lookup, this uses memberAccess.
                PropertyInfo sourceProp = source.GetType().GetProperty(memberName, memberAccess);

                // Skip this member if it doesn't exist in the source object.
                if (sourceProp == null)
                {
                    continue;
                }

                // Read-only target properties and write-only source properties are skipped.
                if (targetField.CanWrite == true && sourceProp.CanRead == true)
                {
                    // Get the current value of in target.
                    // It doesnt work when you do (Address)target.Work
                    // You have to define Address instance first var address = target.Work.

                    var targetValue = targetField.GetValue(target, null);
                    var sourceValue = sourceProp.GetValue(source, null);

                    // Skip this member if it has a null value.
                    if (sourceValue == null)
                    {
                        continue;
                    }

                    if (sourceProp.PropertyType.IsArray && targetField.PropertyType.IsArray && sourceValue != null)
                    {
                        CopyArray(source, target, memberAccess, targetField, sourceProp, sourceValue);
                    }
                    else if (sourceProp.PropertyType.IsGenericType && sourceProp.PropertyType.GetGenericTypeDefinition() == typeof(List<>)
                             && targetField.PropertyType.IsGenericType && targetField.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        CopyList(source, target, memberAccess, targetField, sourceProp, sourceValue);
                    }
                    else
                    {
                        // Every other non-array property goes through CopySingleData.
                        CopySingleData(source, target, memberAccess, targetField, sourceProp, targetValue, sourceValue);
                    }
                }
            }
        }
        sCopiesUnderWay.Remove(source);
    }

    /// <summary>
    /// Classes other than string are copied member by member into the target's instance; strings
    /// and value types are assigned when type names match.
    /// </summary>
    private static void CopySingleData(object source, object target, BindingFlags memberAccess,
                                      FieldInfo fiTarget, FieldInfo sourceField, object targetValue, object sourceValue)
    {
        object copy;
        if (sCopiesUnderWay.TryGetValue(sourceValue, out copy))
        {
            fiTarget.SetValue(target, copy);
            return;
        }

        // Case #1: "sourceField.FieldType" is a plain old class.
        // Make sure target value is an instance. 
        if (targetValue == null && fiTarget.FieldType.IsValueType == false && fiTarget.FieldType != typeof(string))
        {
            // A missing target instance is created with a parameterless constructor; Activator
            // throws if the type has none.
            if (fiTarget.FieldType.IsArray)
            {
                targetValue = Activator.CreateInstance(fiTarget.FieldType.GetElementType());
            }
            else
            {
                targetValue = Activator.CreateInstance(fiTarget.FieldType);
            }
        }

        // Handle recursively.
        if (fiTarget.FieldType.IsValueType == false && fiTarget.FieldType != typeof(string))
        {
            CopyObjectData(sourceValue, targetValue, string.Empty, memberAccess);
            // Assigning back attaches an instance that was just created.
            fiTarget.SetValue(target, targetValue);
        }
        // Case #2: Field types are the same.
        else if (fiTarget.FieldType.FullName == sourceField.FieldType.FullName)
        {
            var sourceValue2 = sourceField.GetValue(source);
            fiTarget.SetValue(target, sourceValue2);
        }
        // Case #3: "sourceField.FieldType" is a plain struct .NET type. (The two above are classes)
        // Language dependent per element copy functionality. Source type class doesn't have @interface.CopyFrom(IElement)
        // So we have to manually check for all our native types.
        else if (fiTarget.FieldType.IsInstanceOfType(sourceValue))
        {
            fiTarget.SetValue(target, sourceValue);
        }
        else if (targetValue != null)
        {
            CopyObjectData(sourceValue, targetValue, string.Empty, memberAccess);
            fiTarget.SetValue(target, targetValue);
        }
    }

    /// <summary>
    /// Property counterpart of the field overload above, with the same cases in the same order.
    /// </summary>
    private static void CopySingleData(object source, object target, BindingFlags memberAccess,
                                      PropertyInfo piTarget, PropertyInfo sourceField, object targetValue, object sourceValue)
    {
        object copy;
        if (sCopiesUnderWay.TryGetValue(sourceValue, out copy))
        {
            piTarget.SetValue(target, copy, null);
            return;
        }

        // Case #1: "sourceField.FieldType" is a plain old class.
        // Make sure target value is an instance. 
        // This means properties are initialzed to default constructor; and in the below case to an empty instance of "Address"
        // var address = new Address();
        // var t = new Target { Work = address }
        if (targetValue == null && piTarget.PropertyType.IsValueType == false && piTarget.PropertyType != typeof(string))
        {
            if (piTarget.PropertyType.IsArray)
            {
                targetValue = Activator.CreateInstance(piTarget.PropertyType.GetElementType());
            }
            else
            {
                targetValue = Activator.CreateInstance(piTarget.PropertyType);
            }
        }

        // Handle recursively. At the very least we want to copy all propertues of class.
        // Unlimited Depth Copy.
        if (piTarget.PropertyType.IsValueType == false && piTarget.PropertyType != typeof(string))
        {
            CopyObjectData(sourceValue, targetValue, string.Empty, memberAccess);
            piTarget.SetValue(target, targetValue, null);
        }
        // Case #2: Field types are the same.
        else if (piTarget.PropertyType.FullName == sourceField.PropertyType.FullName)
        {
            var sourceValue2 = sourceField.GetValue(source, null);
            piTarget.SetValue(target, sourceValue2, null);
        }
        // Case #3: "sourceField.FieldType" is a plain struct .NET type. (The two above are classes)
        // Language dependent per element copy functionality. Source type class doesn't have @interface.CopyFrom(IElement)
        // So we have to manually check for all our native types.
        else if (piTarget.PropertyType.IsInstanceOfType(sourceValue))
        {
            piTarget.SetValue(target, sourceValue, null);
        }
        else if (targetValue != null)
        {
            CopyObjectData(sourceValue, targetValue, string.Empty, memberAccess);
            piTarget.SetValue(target, targetValue, null);
        }
    }

    /// <summary>
    ///  1) Create an array of the target property element type.
    ///  2) For each element in the source array; create a copy of it; add it to the target array.
    ///  Only called when both target and source are arrays.
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    /// <param name="memberAccess"></param>
    /// <param name="piTarget"></param>
    /// <param name="sourceField"></param>
    /// <param name="sourceValue"></param>
    private static void CopyArray(object source, object target, BindingFlags memberAccess,
                                  PropertyInfo piTarget, PropertyInfo sourceField, object sourceValue)
    {
        // The target array is sized to the source, not to any existing target array.
        int length = (int)sourceValue.GetType().InvokeMember("Length", BindingFlags.GetProperty, null, sourceValue, null);

        //Create an instance of the target array
        var array = Array.CreateInstance(piTarget.PropertyType.GetElementType(), length);

        //Get a reference to the source array
        Array sourceArray = (Array)sourceField.GetValue(source, null);

        // Foreach element in the target field that is an array
        for (int i = 0; i < sourceArray.Length; i++)
        {
            // Get the target element
            var sourceItem = sourceArray.GetValue(i);

            if (sourceItem == null)
            {
                continue;
            }
            object copy;
            if (sCopiesUnderWay.TryGetValue(sourceItem, out copy))
            {
                array.SetValue(copy, i);
                continue;
            }
            Type elementType = piTarget.PropertyType.GetElementType();
            if (elementType == typeof(string) || (elementType.IsValueType && elementType.IsInstanceOfType(sourceItem)))
            {
                array.SetValue(sourceItem, i);
                continue;
            }
            // Create instance of target element
            var arrayValueElement = Activator.CreateInstance(piTarget.PropertyType.GetElementType());
            // Copy fields from the target to the source element
            CopyObjectData(sourceItem, arrayValueElement, string.Empty, memberAccess);
            // Set the target array member's element value
            array.SetValue(arrayValueElement, i);
        }

        // Set the target = to the source value. We can do that because now the 
        // target array is full of instances of the target.
        piTarget.SetValue(target, array, null);
    }

    private static void CopyArray(object source, object target, BindingFlags memberAccess,
                                  FieldInfo fiTarget, FieldInfo sourceField, object sourceValue)
    {
        int length = (int)sourceValue.GetType().InvokeMember("Length", BindingFlags.GetProperty, null, sourceValue, null);

        // Source and target element types may differ; members are matched by name.
        Type objType = fiTarget.FieldType.GetElementType();

        //Create an instance of the target array
        var array = Array.CreateInstance(objType, length);

        //Get a reference to the source array
        Array sourceArray = (Array)sourceField.GetValue(source);

        // Foreach element in the target field that is an array
        for (int i = 0; i < sourceArray.Length; i++)
        {
            // Get the target element
            var sourceItem = sourceArray.GetValue(i);

            if (sourceItem == null)
            {
                continue;
            }
            object copy;
            if (sCopiesUnderWay.TryGetValue(sourceItem, out copy))
            {
                array.SetValue(copy, i);
                continue;
            }
            if (objType == typeof(string) || (objType.IsValueType && objType.IsInstanceOfType(sourceItem)))
            {
                array.SetValue(sourceItem, i);
                continue;
            }
            // Create instance of target element
            var arrayValueElement = Activator.CreateInstance(objType);
            // Copy fields from the target to the source element
            CopyObjectData(sourceItem, arrayValueElement, string.Empty, memberAccess);
            // Set the target array member's element value
            array.SetValue(arrayValueElement, i);
        }

        // Set the target = to the source value. We can do that because now the 
        // target array is full of instances of the target.
        fiTarget.SetValue(target, array);
    }

    private static void CopyList(object source, object target, BindingFlags memberAccess,
                                  PropertyInfo piTarget, PropertyInfo sourceField, object sourceValue)
    {
        Type itemType = piTarget.PropertyType.GetGenericArguments()[0];
        System.Collections.IList objlstType = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));

        foreach (var listItem in (System.Collections.IList)sourceValue)
        {
            if (itemType == typeof(string) || (itemType.IsValueType && itemType.IsInstanceOfType(listItem)))
            {
                objlstType.Add(listItem);
                continue;
            }
            object copy;
            if (sCopiesUnderWay.TryGetValue(listItem, out copy))
            {
                objlstType.Add(copy);
                continue;
            }
            var listValueElement = Activator.CreateInstance(itemType);
            CopyObjectData(listItem, listValueElement, string.Empty, memberAccess);
            objlstType.Add(listValueElement);
        }

        piTarget.SetValue(target, objlstType, null);
    }

    private static void CopyList(object source, object target, BindingFlags memberAccess,
                                  FieldInfo fiTarget, FieldInfo sourceField, object sourceValue)
    {
        // Count is read once, before the loop.
        int length = (int)sourceValue.GetType().GetProperty("Count").GetValue(sourceValue, new object[0]);

        Type lstType = typeof(List<>);
        // The new list uses the target field's generic argument, not the source's.
        Type[] typeAgrs = fiTarget.FieldType.GetGenericArguments();
        Type constructed = lstType.MakeGenericType(typeAgrs);

        // The non-generic IList allows inserting without knowing T at compile time.
        System.Collections.IList objlstType = (System.Collections.IList)Activator.CreateInstance(constructed);

        System.Collections.IList sourceList = (System.Collections.IList)sourceField.GetValue(source);

        for (int i = 0; i < length; i++)
        {
            // Get the target element
            var listItem = sourceList[i];

            if (typeAgrs[0] == typeof(string) || (typeAgrs[0].IsValueType && typeAgrs[0].IsInstanceOfType(listItem)))
            {
                objlstType.Insert(i, listItem);
                continue;
            }
            object copy;
            if (sCopiesUnderWay.TryGetValue(listItem, out copy))
            {
                objlstType.Insert(i, copy);
                continue;
            }
            // Create instance of target element
            var listValueElement = Activator.CreateInstance(fiTarget.FieldType.GetGenericArguments()[0]);

            // Copy fields from the target to the source element
            CopyObjectData(listItem, listValueElement, string.Empty, memberAccess);

            // Set the target List member's element value
            objlstType.Insert(i, listValueElement);
        }

        // The target's previous list is replaced, not merged into.
        fiTarget.SetValue(target, objlstType);
    }
}
