using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// enum comparer, that don't box
/// </summary>
public struct UIPageKindComparer : IEqualityComparer<UIPageKind> {
  /// <summary>
  /// Compares the enum values directly, avoiding the boxing done by the default comparer.
  /// </summary>
  public bool Equals(UIPageKind x, UIPageKind y) {
    return x == y;
  }
  /// <summary>
  /// Uses the enum's integer value as the hash, so distinct kinds with distinct values never
  /// collide.
  /// </summary>
  public int GetHashCode(UIPageKind obj) {
    return (int)obj;
  }
}
