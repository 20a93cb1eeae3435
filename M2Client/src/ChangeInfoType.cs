/*
 * Info that can change, PcName or GuildName; MAX, at 2, is their count.
 */
using UnityEngine;

public enum ChangeInfoType
{
	PcName,
	GuildName,
	MAX
}
