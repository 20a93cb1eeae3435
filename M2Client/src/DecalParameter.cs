/*
 * Unity asset holding a single gradient, created from the Create menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Decal Parameter", fileName = "DECAL", order = 1021)]
public class DecalParameter : ScriptableObject
{
   public Gradient Gradient;
}
