/// <summary>
/// Settings for suppressing effect preload: Off, On, Size0 and Size1, valued 0 to 3.
/// </summary>
public enum EffectPreloadSuppresType
{
	Off,
	On,
	Size0,
	Size1,
}
