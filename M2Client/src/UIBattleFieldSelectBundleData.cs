/// <summary>
/// Shows one battlefield spot choice: icon, name, joined guild count, reward item slot, buff icon
/// and selection mark, plus press tooltips for the reward and the buff. The reward UISlot is
/// created lazily: the Slot getter calls SetPool on first use, SetSlotPostProcess hooks the slot's
/// press handler, and FreePool gives the slot back.
/// </summary>
public class UIBattleFieldSelectBundleData : UseUIPool
{
    private UISlot mSlot;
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

    public UITexture SpotIcon;
    public UILabel SpotName;
    public UILabel GuildCount;
    public UnityEngine.GameObject RewardSlotRoot;
    public UISprite RewardBuffIcon;
    public UnityEngine.GameObject SelectRoot;
    public UIEventListener Listener;
    public UIEventListener BuffListener;

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIBattleFieldSelectBundleData>(ref mSlot, this, RewardSlotRoot, SetSlotPostProcess);
    }

    public void SetSlotPostProcess(UISlot slot)
    {
        slot.Listener.onPress = OnPressItemSlot;
        slot.gameObject.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot, null);
    }

    public void SetData(Battle_Field_Spot_Data data, bool select)
    {
        SpotIcon.mainTexture = ResourceMgr.LoadTexture(data.ICON, false, false, false);
        SpotName.text = GStageHelper.GetFirstSpotNameBySpotIndex((int)data.SPOT_INDEX);

        int guildCount = Player.Instance.GetBattleFieldSpotGuildCount((int)data.SPOT_INDEX);
        GuildCount.text = M2Util.OutputStringFormat(M2StrID.BATTLE_FIELD_JOIN_GUILD_COUNT_FORMAT, guildCount);
        
        var rewardData = M2TableDB.Item.GetDataByNAME(data.SPOT_REWARD);
        // Going through the Slot property makes sure the pooled slot exists before it is filled;
        // the Key set next is what OnPressItemSlot reads back as the item id.
        Slot.SetItemByItemTableData(rewardData, 0);
        Slot.Key = (int)rewardData.ID;
        var skillTableData = M2TableDB.Skill.GetDataByNAME(data.SPOT_BUFF_SKILL);
        RewardBuffIcon.spriteName = skillTableData.ICON;
        SelectRoot.SetActive(select);

        BuffListener.onPress = (obj, state) =>
        {
            // A new SkillData is built on each press from the skill row captured when SetData ran.
            var skillData = new M2Client.SkillData(skillTableData, 1, 0f);
            M2.UI.OnPress(new M2ToolTip.SkillInfoData(obj, Player.Instance, skillData, state, false));
        };
    }

    public void SetListener(System.Action onClick)
    {
        // The wrapper drops the clicked object, and each call replaces the previous click handler.
        Listener.onClick = (obj) =>
        {
            onClick();
        };
    }

    private void OnPressItemSlot(UnityEngine.GameObject obj, bool state)
    {
        var uiSlot = obj.GetComponent<UISlot>();
        // The key holds the reward's item table id that SetData stored on the slot.
        int itemId = (int)uiSlot.Key;
        var data = new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemId, state, true, 0, M2ToolTip.ToolTipType.ITEM_TABLEID);
        M2.UI.OnPress(data);
    }
}
