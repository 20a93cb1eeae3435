/// <summary>
/// Effect link modes; None is zero, followed by Link and Reverse.
/// </summary>
public enum FxLinkType
{
	None,
	Link,
	Reverse,
	
}
