/// <summary>
/// Item filter categories, weapon, armor, accessory and look, valued 0 to 3.
/// </summary>
public enum FilterItemType
{
	WEAPON,
	ARMOR,
	ACCESSORY,
	LOOK,
}
