/*
 * Shows a guild's skill tree. Initialize asks the server for a guild's info, and the answer
 * chooses the controller component that drives the tree: UIGuildSkillPlayerController for the
 * player's own guild, UIGuildSkillInfoController for any other. The chosen controller receives
 * this component through SetPageData and reads GuildSkill and the public widgets from it. The info
 * controller also fills the three per-type skill lists. Icon clicks and skill-up requests are
 * forwarded to the current controller, so SetGuildSkillInfo must have run before them.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

/// <summary>
/// 스킬 트리 페이지
/// </summary>
public class UIGuildSkill : MonoBehaviour
{
    /// <summary>
    /// Null until the first successful info answer has selected a controller.
    /// </summary>
    private UIGuildSkillController mCurrentUISkillTreeController;

    public GameObject SkillRoots;
    public UIGuildSkillTree GuildSkillTree;
    public UIScrollBar SkillScrollBar;
    public UIScrollView SkillScrollView;
    public GameObject UpArrow;
    public GameObject DownArrow;
    [HideInInspector]
    public int SelectSkillId;

    [System.NonSerialized]
    public M2Client.BaseClassData ClassData;
    [System.NonSerialized]
    public bool IsPreview;
    [System.NonSerialized]
    public int PreviewClassId;
    public ValueInfo[] BuyInitSKillValue;
    [System.NonSerialized]
    public GuildSkillValue GuildSkill; 

    [System.NonSerialized]
    public GuildSkilType Type;

    /// <summary>
    /// Slots indexed by GuildSkilType and filled as each controller is selected.
    /// </summary>
    UIGuildSkillController[] mUISkillTreeControllers = new UIGuildSkillController[(int)GuildSkilType.MAX];
    public enum GuildSkilType
    {
        GUILD,
        GUILD_INFO,
        MAX
    };

    /// <summary>
    /// Filled by UIGuildSkillInfoController from the guild skill table's TYPE column (1, 2 and 3).
    /// </summary>
    [System.NonSerialized]
    public List<M2Client.SkillData> GuildSkillType1 = new List<SkillData>();
    [System.NonSerialized]
    public List<M2Client.SkillData> GuildSkillType2 = new List<SkillData>();
    [System.NonSerialized]
    public List<M2Client.SkillData> GuildSkillType3 = new List<SkillData>();

    #region MonoBehaviour methods

    void Awake()
    {
        // Links the scroll bar to the scroll view once, before any controller hooks its change
        // action.
        SkillScrollView.verticalScrollBar = SkillScrollBar;
    }

    /// <summary>
    /// Only sends the request; the tree is built when GuildGetInfoAnsPacketHandler receives the
    /// answer.
    /// </summary>
    public void Initialize(long guildID)
    {
        M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket packet = new M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket();
        packet.GuildId = guildID;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// GuildSkill and Type are stored before SetPageData runs, because UIGuildSkillInfoController
    /// copies GuildSkill inside SetPageData. For GuildSkilType.MAX no branch matches and the
    /// previous controller is used again.
    /// </summary>
    public void SetGuildSkillInfo(GuildSkillValue guildSkill, GuildSkilType type)
    {
        GuildSkill = guildSkill;
        Type = type;
      
        if (Type == GuildSkilType.GUILD)
        {
            mCurrentUISkillTreeController = gameObject.SafeGetComponent<UIGuildSkillPlayerController>();
            mUISkillTreeControllers[(int)GuildSkilType.GUILD] = mCurrentUISkillTreeController;
            // The selected controller is enabled.
            mCurrentUISkillTreeController.enabled = true;
            mCurrentUISkillTreeController.SetPageData(this);
        }
        else if (Type == GuildSkilType.GUILD_INFO)
        {
            mCurrentUISkillTreeController = gameObject.SafeGetComponent<UIGuildSkillInfoController>();
            mUISkillTreeControllers[(int)GuildSkilType.GUILD_INFO] = mCurrentUISkillTreeController;
            mCurrentUISkillTreeController.enabled = true;
            mCurrentUISkillTreeController.SetPageData(this);
        }

        mCurrentUISkillTreeController.SetSkillUI();
    }

    #endregion

    #region subclasses methods

    // 보유한 스킬 리스트 
    public List<M2Client.SkillData> GetTotalSkillList()
    {
        // UIGuildSkillInfoController returns its own list, which each SetSkillUI call rebuilds.
        return mCurrentUISkillTreeController.GetTotalSkillList();
    }

    #endregion

    #region Event methods

    public void OnClickSkillIcon(GameObject obj)
    {
        mCurrentUISkillTreeController.OnClickSkillIcon(obj);
    }

    public void OnClickGuildSkillUp(SkillData skillData)
    {
        // The skill is marked selected and icons are redrawn before the level-up page is pushed on
        // top of this one.
        SelectSkillId = (int)skillData.SkillId;
        mCurrentUISkillTreeController.UpdateIcons();
        PageGuildSkillLevelUp.PageData data = new PageGuildSkillLevelUp.PageData(skillData);
        M2.UI.PushAdditivePage(UIPageKind.Page_Guild_SkillLevelUp, data);
    }

    #endregion

    #region packet handler

    /// <summary>
    /// Only guild-info results are handled; other result IDs in the same answer are ignored.
    /// </summary>
    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        var ansPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            var result = ansPacket.ResultList[i];
            switch (result.PacketId)
            {
                case (int)M2Share.Packet.CGPacket.CGPacketId.GC_GuildGetInfoAnsPacketId:
                    GuildGetInfoAnsPacketHandler(result);
                    break;
            }
        }
    }

    void GuildGetInfoAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCGuildGetInfoAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            GuildInfo info = new GuildInfo(packet.Info);
            info.SetGuildInfoServerData(packet.Rank, packet.GuildIntro, packet.GuildNotice, packet.SkillValue);
            List<GuildMemberInfo> list = new List<GuildMemberInfo>();
            if (packet.MemberList != null)
            {
                for (int i = 0; i < packet.MemberList.Count; i++)
                {
                    list.Add(new GuildMemberInfo(packet.MemberList[i]));
                }
            }

            // The player's own guild gets the player controller; any other guild id, including a
            // player without a guild, gets the info controller.
            if(Player.Instance.GuildId.Equals(info.GuildId) == true)
            {
                SetGuildSkillInfo(info.GuildSkill, GuildSkilType.GUILD);
            }
            else
            {
                SetGuildSkillInfo(info.GuildSkill, GuildSkilType.GUILD_INFO);
            }
        }
    }

    #endregion
}
