using SytaVia;

/// <summary>
/// 길드 도움 값
/// DonationItemCategory: the asset that counts the guild donations the player has left
/// (REMAIN_DONATE); GGuildHelper compares it with the Guild_Donation table's counts.
/// </summary>
public static class M2GuildHelper
{
	public const ItemCategory DonationItemCategory = ItemCategory.REMAIN_DONATE;
}
