/// <summary>
/// Distances the character AI keeps to: a sight range is never smaller than
/// MINIMUM_SIGHT_DISTANCE (the 2 m the client also keeps as its closest distance to the camera),
/// and a follow order is reissued only after the followed point moved more than 1 m
/// (MINIMUM_MOVABLE_SQR_DISTANCE is that distance squared, for sqrMagnitude checks).
/// </summary>
public static class M2DefineMisc
{
	public const float MINIMUM_SIGHT_DISTANCE = 2.0f;
	public const float MINIMUM_MOVABLE_SQR_DISTANCE = 1.0f * 1.0f;
}
