/// <summary>
/// Skill ids the combat code names. SKILL_BATTLE_ROOM_COMMON_PVP_ENTER is the monster skill the battle
/// room uses when a PvP match is entered; its answer is skipped on the client.
/// </summary>
public enum CombatSkillID
{
    SKILL_BATTLE_ROOM_COMMON_PVP_ENTER,
}
