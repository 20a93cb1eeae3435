/// <summary>
/// NA is 0, so an unset usage reads as unknown.
/// </summary>
public enum FxUsage
{
	NA, // 알 수 없는 용도.
	UI,
	CutScene,
	SkillFx,
	SkillFxAmmo,
	StageImportant,
	StageEtc,
	TownEtc,
	Indicator,
}
