/*
 * Represents another player during a visit, built from a visit answer packet. The constructor
 * copies identity, profile, deck and town fields from the packet. It sets fields the packet does
 * not carry to zero or DateTime.MinValue. It creates empty town sites and fills the ones the
 * packet lists, then stores itself in a static slot. Instance returns that slot while
 * User.Instance.IsVisit is true and the local Player otherwise. The constructor empties the class
 * and NPC dictionaries, and SetPcClassCacheData and SetNpcClassCacheData fill them afterwards.
 */
using System;
using System.Collections.Generic;
using SytaVia;

/// <summary>
/// 방문시에만 사용되는 플레이어
/// </summary>
public class HostPlayer : BasePlayer
{
    /// <summary>
    /// Set at the end of the constructor and cleared only by DestroyInstance; constructing another
    /// HostPlayer replaces the previous one.
    /// </summary>
    static HostPlayer mInstance = null;

    public HostPlayer (M2Share.Packet.CGPacket.GCVisitAnsPacket packet)
    {
        // A new PcData is made each time, so no field carries over from an earlier visit.
        mPcData = new M2Client.PcData ();
        // gcVisitAnsPacket 로 만들어진것이니 uid는 0 이다.
        mPcData.DbId            = 0;
        mPcData.Name            = packet.Name;
        mPcData.TownName        = packet.TownName;
        mPcData.CreationTime    = DateTime.MinValue;
        mPcData.Faction         = packet.Faction;
        mPcData.CustomizeData   = new CharacterCustomizeData(packet.CustomizeData);
        mPcData.CustomizeData.Gender = packet.Gender;
        mPcData.TownSetId       = packet.TownSetId;
        // 남의 길드 정보는 필요 없다.
        RemoveGuild ();
        mPcData.MaxAp                   = 0;
        mPcData.InventoryMaxCount       = 0;
        mPcData.StorageExtendSize       = 0;
        mPcData.InventoryExtendSize     = 0;
        mPcData.NpcStorageExtendSize    = 0;
        mPcData.NpcInventoryExtendSize  = 0;
        mPcData.ApStandardTime          = DateTime.MinValue;
        mPcData.ApOverChargePoint       = 0;
        mPcData.Personality             = 0;
        mPcData.ProfileFrameTableId     = packet.FrameId;
        mPcData.ProfileImageTableId     = packet.ProfileId;
        mPcData.VipLevel                = packet.VIPLevel;
        mPcData.VipExp                  = packet.VIPExp;
        mPcData.UseHonorTitle = GItemHelper.GetHonorTitleByItmeTable (packet.SelectedHonorTitle);

        // If IsNullOrEmtpyOrZero reports the packet's message as blank, the localized default UI
        // string is used instead.
        if (!packet.WelcomeMessage.IsNullOrEmtpyOrZero ())
        {
            mPcData.EmotionMsgWelcome = packet.WelcomeMessage;
        }
        else
        {
            mPcData.EmotionMsgWelcome = M2Util.OutputString (
                M2StrID.DEFAULT_EMOTION_MSG_WELCOME
                , StringType.UI);
        }

        mPcData.GoddessExpireTime       = DateTime.MinValue;

        // 타운
        M2Client.TownData townData = new M2Client.TownData ();
        // Only the town level comes from the packet; the second argument is passed as 0.
        townData.UpdateTownLevelInfo (packet.TownLevel, 0);

        townData.ShieldExpireTime = DateTime.MinValue;
        // 서버가 보낸 것이 같다는것을 보장하지 않으니 place holder
        townData.LastUpdateSequence = DateTime.MaxValue;
        // Sites are created empty at the maximum counts first, so the loop below can only fill
        // indices that already exist in SiteDic.
        townData.CreateEmptySites (
            GetMaxSiteCount (),
            GetMaxSubSiteCount ());

        // 건물업데이트
        if (packet.BuildingDataList != null)
        {
            for (int i = 0; i < packet.BuildingDataList.Count; i++)
            {
                BuildingDataBase building_data = packet.BuildingDataList [i];
                int siteIndex = building_data.SiteIndex;
                // A building whose SiteIndex is not a key in SiteDic is skipped without error.
                if (townData.SiteDic.ContainsKey (siteIndex))
                {
                    // Each listed building marks its site as opened; sites with no building stay
                    // as CreateEmptySites left them.
                    SiteData siteData = new SiteData ()
                    {
                        Building = building_data,
                        Index    = siteIndex,
                        Opened   = true,
                    };
                    townData.SiteDic [siteIndex].SetServerdata (siteData);
                }
            }
        }
        mPcData.TownData = townData;

        // 캐릭터들.
        mPcData.SetDeckData (new M2Client.DeckData (
            packet.RepresentPcId,
            packet.SubPcId0,
            packet.SubPcId1,
            packet.NpcIdList));

        // The dictionaries are emptied here and refilled only when the cache-data setters are
        // called afterwards.
        PcClassDic.Clear ();
        mPcData.PcClassDbIdDic.Clear ();
        NpcDic.Clear ();

        SettingInitFunc ();
        // Assigned last, so Instance and GetNullableHostPlayer return this object only once setup
        // has finished.
        mInstance = this;
    }

    public static BasePlayer Instance
    {
        get
        {
            // During a visit this returns the host player, which may be null if none was built;
            // otherwise it returns the local Player, so callers need no visit check.
            return User.Instance.IsVisit ? mInstance : Player.Instance;
        }
    }

    public static HostPlayer GetNullableHostPlayer ()
    {
        // Unlike Instance, this returns null outside a visit instead of falling back to the local
        // Player.
        return User.Instance.IsVisit ? mInstance : null;
    }

    public static bool HasIstance ()
    {
        // Checks only the static slot, whether or not a visit is in progress.
        return mInstance != null;
    }

    public static void DestroyInstance ()
    {
        mInstance = null;
    }

    public void SetPcClassCacheData (List<PcCacheData> pcCacheDataList)
    {
        // A null list does nothing; an empty list still calls SetItemList with an empty list.
        if (pcCacheDataList == null) return;

        List<EquipItem> items = new List<EquipItem>();

        int count = pcCacheDataList.Count;
        for (int i=0; i<count; ++i)
        {
            PcCacheData info = pcCacheDataList [i];
            // The first entry per ClassId wins; later duplicates do not replace the existing class
            // data.
            if (!PcClassDic.ContainsKey(info.PcClassData.ClassId))
            {
                PcClassDic [info.PcClassData.ClassId] = new M2Client.PcClassData (this, info.PcClassData);
            }
            // Maps the class record's database Id to its ClassId, again keeping the first mapping
            // when there are duplicates.
            if (!mPcData.PcClassDbIdDic.ContainsKey (info.PcClassData.Id))
            {
                mPcData.PcClassDbIdDic [info.PcClassData.Id] = info.PcClassData.ClassId;
            }

            if (info.EquipItemData != null)
            {
                for (int j = 0; j < info.EquipItemData.Length; j++)
                {
                    EquipItem item = info.EquipItemData [j];
                    items.Add(item);
                }
            }
        }
        // Equipment from all entries is gathered and handed over in a single call.
        SetItemList(items);
    }

    public void SetNpcClassCacheData (List<NpcCacheData> npcCacheDataList)
    {
        // Same pattern as SetPcClassCacheData, but keyed by the NPC class data Id and with no
        // database-id map.
        if (npcCacheDataList == null) return;

        List<EquipItem> items = new List<EquipItem>();

        int count = npcCacheDataList.Count;
        for (int i=0; i<count; ++i)
        {
            NpcCacheData info = npcCacheDataList [i];
            if (!NpcDic.ContainsKey(info.NpcClassData.Id))
            {
                NpcDic [info.NpcClassData.Id] = new M2Client.NpcClassData (this, info.NpcClassData);
            }

            if (info.EquipItemData != null)
            {
                for (int j = 0; j < info.EquipItemData.Length; j++)
                {
                    EquipItem item = info.EquipItemData [j];
                    items.Add(item);
                }
            }
        }
        SetItemList(items);
    }
}
