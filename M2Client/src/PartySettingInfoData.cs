/*
 * Holds one party setup: PC class ids, NPC, dispatch and guild member ids, an auto-play flag and a
 * buff index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartySettingInfoData
{
    public List<int> PcClassIdList = new List<int>();
    public List<long> NpcDbIdList = new List<long>();
    public List<long> NpcDispatchDbIdList = new List<long>();
    public List<long> GuildMemberList = new List<long>();
    public bool AutoPlay;
    public short BuffIndex;

    public PartySettingInfoData()
    {
    }

    /// <summary>
    /// Each list is copied into a new list, so editing the clone's lists leaves the source's lists
    /// unchanged.
    /// </summary>
    public PartySettingInfoData Clone()
    {
        PartySettingInfoData ret = new PartySettingInfoData();
        ret.PcClassIdList = new List<int>(PcClassIdList);
        ret.NpcDbIdList = new List<long>(NpcDbIdList);
        ret.NpcDispatchDbIdList = new List<long>(NpcDispatchDbIdList);
        ret.GuildMemberList = new List<long>(GuildMemberList);
        ret.AutoPlay = AutoPlay;
        ret.BuffIndex = BuffIndex;
        return ret;
    }
}
