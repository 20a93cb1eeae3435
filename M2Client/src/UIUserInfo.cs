/*
 * Fills a user card (name and guild, faction emblem, class slot, profile and last-login text) from
 * two kinds of player record, a guild member record or a monster table row. Each public SetData
 * path first calls ResetUI to hide every piece, and then the private setters turn on only what
 * they fill in. The class slot is taken from a UI pool through UIMgr the first time Slot is read,
 * and FreePool hands it back. The record overloads flatten their source into the long SetData and
 * pass the login time through GetLastLoginTime, which decides whether it is shown.
 */
using System;
using UnityEngine;
using SytaVia;

using ClassData = SytaVia.ClassAttribute;
using M2Client;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIUserInfo : UseUIPool
{
    /// <summary>
    /// Backing field for Slot; it stays null until SetPool runs, and it is passed by ref to UIMgr
    /// in both SetPool and FreePool.
    /// </summary>
    UISlot mSlot;
    /// <summary>
    /// The slot is created from the pool on first access.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    public object GGameServer { get; internal set; }


    #region 객체 캐싱

    public UIProfile Profile;

    public GameObject SlotRoot;

    public UILabel Name;
    public UILabel GuildName;
    public UILabel NameOnly;

    public UILabel LastConnetTime;

    public UIFactionEmblem Faction;

    #endregion


    #region SetPool

    /// <summary>
    /// Passes mSlot by ref along with this component and SlotRoot, so UIMgr can assign the pooled
    /// slot that the Slot getter then returns.
    /// </summary>
    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIUserInfo>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    #endregion


    #region UI

    /// <summary>
    /// Everything starts hidden; each SetData path shows only the pieces it fills in.
    /// </summary>
    public void ResetUI()
    {
        Profile.SafeSetActive(false);
        // Going through the Slot property means that even ResetUI pulls a slot from the pool if
        // none has been taken yet.
        Slot.SafeSetActive(false);

        Name.SafeSetActive(false);
        GuildName.SafeSetActive(false);
        NameOnly.SafeSetActive(false);

        LastConnetTime.SafeSetActive(false);

        Faction.SafeSetActive(false);
    }
    

    void SetSlot(int classId, byte grade, int level, int rebirth, ClassAttribute attribute)
    {
        Slot.SafeSetActive(true);

        Slot.SetClassByPcClassId(classId, grade, level, rebirth, attribute);
    }

    void SetNameNGuildName(string name, string guildName)
    {
        // With a guild name, Name and GuildName are used; without one, only NameOnly is shown.
        if (guildName.IsNullOrEmtpyOrZero() == false)
        {
            Name.SafeSetActive(true);
            Name.text = name;

            // Only GuildName is null-checked here, so a card prefab without a guild label still
            // shows the name.
            if (GuildName != null)
            {
                GuildName.SafeSetActive(true);
                GuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, guildName);
            }
        }
        else
        {
            NameOnly.SafeSetActive(true);
            NameOnly.text = name;
        }
    }

    void SetFaction(Faction faction)
    {
        // The null check lets a card with no emblem object skip the faction, while every other
        // piece is used unchecked.
        if (Faction != null)
        {
            Faction.gameObject.SetActive(true);
            Faction.SetFactionEmblem(faction);
        }
    }

    void SetProfile(int imageTableId, int frameTableId, int vipLevel)
    {
        Profile.SafeSetActive(true);

        Profile.SetProfile(imageTableId, frameTableId,vipLevel);
    }

    void SetLastConnetTime(DateTime lastLoginTime)
    {
        LastConnetTime.SafeSetActive(true);
        GUIHelper.UpdateLastLogin(LastConnetTime, lastLoginTime);
    }

    /// <summary>
    /// Not called from any SetData path. When the check returns false it leaves the label as it
    /// was, so the last-login text that SetData wrote stays visible.
    /// </summary>
    public void SetGuildConnectCheck(DateTime lastUpdateTime)
    {
        // When the check returns true, the last-login text is replaced by the "connected" string.
        var recycle = SytaVia.Util.CheckLogonByUpdateTime(TimeUtil.GetCurrentDateTime(), lastUpdateTime);
        if (recycle == true)
        {
            LastConnetTime.SafeSetActive(true);
            LastConnetTime.text = M2Util.OutputString(M2StrID.GUILD_MEMBER_CONNECT, StringType.UI, true);
        }
    }

    public void SetData(string name, string guildName, Faction faction, int profileImageTableId, int profileFrameTableId, DateTime lastLoginTime, int classId, byte grade, int level, int rebirth, ClassAttribute attrType,int vipLevel)
    {
        ResetUI();

        SetNameNGuildName(name, guildName);
        SetFaction(faction);

        SetSlot(classId, grade, level, rebirth, attrType);
        SetProfile(profileImageTableId, profileFrameTableId, vipLevel);

        // DateTime.MinValue means "don't show". GetLastLoginTime returns it when the view is off
        // or the card belongs to the local player.
        if (lastLoginTime != DateTime.MinValue)
        {
            SetLastConnetTime(lastLoginTime);
        }
    }


    /// <summary>
    /// This short form leaves Slot, Profile and the last-login label hidden after ResetUI, so the
    /// card shows only the name and the faction.
    /// </summary>
    public void SetData(string name, string guildName, Faction faction)
    {
        ResetUI();

        SetNameNGuildName(name, guildName);
        SetFaction(faction);
    }

    public void SetSimplePcData(M2Client.SimplePcData data, bool LastLoginTimeView = true)
    {
        // The M2Client record's numeric fields are cast to the int and byte types SetData takes,
        // and Id is cast to long so it can be compared with Player.Instance.PcDbId.
        SetData(data.Name, data.GuildName, data.Faction, (int)data.ProfileImageTableId, (int)data.ProfileFrameTableId, GetLastLoginTime((long)data.Id, data.LastLoginTime, LastLoginTimeView), (int)data.RepresentClassId, (byte)data.RepresentClassGrade, (int)data.RepresentClassLevel, (int)data.RepresentClassRebirth, data.RepresentClassAttribute,(int)data.VipLevel);
    }

    public void SetSimplePcData(SytaVia.SimplePcData data, bool LastLoginTimeView = true)
    {
        // The SytaVia record already carries int profile, frame, class and grade values, so only
        // level, rebirth and VIP level are cast.
        SetData(data.Name, data.GuildName, data.Faction, data.ProfileId, data.FrameId, GetLastLoginTime(data.Id, data.LastLoginTime, LastLoginTimeView), data.RepresentClassId, data.RepresentClassGrade, (int)data.RepresentClassLevel, (int)data.RepresentClassRebirth, data.AttrType,(int)data.VIPLevel);
    }

    /// <summary>
    /// Guild members always pass true as the view flag, so only the local player's own card hides
    /// the last-login time.
    /// </summary>
    public void SetSimpleGuildData(GuildMemberInfo data, bool guildNameView = false)
    {
        // An empty guild name sends the card into the name-only layout.
        SetData(data.Name, guildNameView == false ? string.Empty : data.GuildName, data.Faction, (int)data.ProfileImageTableId, (int)data.ProfileFrameTableId, GetLastLoginTime((long)data.Id, data.LastLoginTime, true), (int)data.RepresentClassId, (byte)data.RepresentClassGrade, (int)data.RepresentClassLevel, (int)data.RepresentClassRebirth, data.RepresentClassAttribute,(int)data.VipLevel);
    }

    public void SetMonsterData(string monsterTableName, string name)
    {
        // The monster row is looked up before ResetUI, and its fields are used without a null
        // check.
        Monster_Data data = M2TableDB.Monster.GetDataByNAME(monsterTableName);

        ResetUI();

        // With no explicit name given, the monster table's localized name is shown instead.
        if (name.IsNullOrEmtpyOrZero() == true)
        {
            SetNameNGuildName(M2Util.OutputString(data.STRING, StringType.NORMAL, true), string.Empty);
        }
        else
        {
            SetNameNGuildName(name, string.Empty);
        }

        Slot.SafeSetActive(true);
        Slot.SetIconWithoutMask(data.ICON);
        Slot.SetLabelLevel((int)data.LEVEL);
        Slot.SetGrade((int)data.GRADE);
        // Starts at 0, and the empty-attribute branch below sets 0 again before passing it to the
        // slot.
        ClassData classAttribute = 0;


    
        string attributeName = data.ATTRIBUTE;
        
        // No attribute name means attribute value 0.
        if (attributeName.IsNullOrEmtpyOrZero() == true)
        {
        
            classAttribute = 0;
            Slot.SetAttribute(classAttribute);
        


        }
        else
        {
            // The attribute row is looked up by name, and its ATTRIBUTE_TYPE is turned into a
            // class attribute by M2Util.GetClassAttribute.
            Attribute_Data AttributeData =

                M2TableDB.Attribute.GetDataByNAME(attributeName); 

            classAttribute = M2Util.GetClassAttribute(AttributeData.ATTRIBUTE_TYPE);
            Slot.SetAttribute(classAttribute);
        
        }

        // The role comes from the monster row's CLASS_TYPE and is set after either attribute
        // branch.
        Slot.SetRole(M2Util.GetClassRole(data.CLASS_TYPE));


      
    }

    #endregion

    
    /// <summary>
    /// For example, with the view flag true and an id different from the local player's, the given
    /// LastLoginTime is returned unchanged. If either check fails, DateTime.MinValue is returned,
    /// which SetData treats as "leave the label hidden".
    /// </summary>
    DateTime GetLastLoginTime(long id, DateTime LastLoginTime, bool LastLoginTimeView)
    {
        if (LastLoginTimeView == false)
        {
            return DateTime.MinValue;
        }

        if (id == Player.Instance.PcDbId)
        {
            return DateTime.MinValue;
        }

        return LastLoginTime;
    }


}
