/// <summary>
/// Stage play modes numbered 0 to 6; MAX, at 7, is their count.
/// </summary>
public enum ClientStagePlayType
{
	NORMAL_STAGE,
	EVENT_STAGE,
	LAND_EVENT,
	TOWN_BATTLE,
	GUILD_WAR,
	ABYSSAL_TOWER,
    PVP_BATTLE,

    MAX
}
