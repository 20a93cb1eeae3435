/*
 * Typed wrapper over WeakReference: any T converts implicitly into a new weak handle, and Get
 * returns the target as T, or null when the wrapper is null or the target is gone.
 */
using System;
using UnityEngine;

//! WeakReferenceのジェネリック版。
public class WeakReference<T> : WeakReference where T : class {
    public WeakReference(T target) : base(target) { }
    public static implicit operator WeakReference<T>(T value) {
        return new WeakReference<T>(value);
    }
}

public static class WeakReferenceExt
{
    public static T Get<T>(this WeakReference<T> obj) where T : class {
        if(obj == null) {
            return null;
        }
        var target = obj.Target;
        return target == null ? null : (target as T);
    }
}
