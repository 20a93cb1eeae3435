using UnityEngine;
	
// Identifiers for resources in this project.
// Can be used to reference resources by symbol instead of ID, 
// making it easier to rearrange them in the future.
public static class GoogleGenerated
{
	/// <summary>
	/// A const is compiled into each caller, so callers must be rebuilt after it changes.
	/// </summary>
	public const string event_test = "YOUR_EVENT_ID";
}
