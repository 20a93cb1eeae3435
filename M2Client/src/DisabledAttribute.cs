/*
 * Unity PropertyAttribute with no data; it marks a field only by being present.
 */
using UnityEngine;

public class DisabledAttribute : PropertyAttribute
{
	public DisabledAttribute()
	{
	}
}
