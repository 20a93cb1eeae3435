/*
 * Shows one login-bonus reward cell and, for the reward just claimed, plays a stamp animation
 * followed by a reward-list popup. SetRewardData reads the reward name, amount and rarity from
 * parallel arrays of the Login_Bonus row at rewardIndex, then resolves the item for its icon,
 * soul-stone overlay and name. When showEffect is set, it queues a cut scene that plays an effect,
 * waits one real-time second, shows the received stamp and opens PageRewardList. Pressing the cell
 * shows the tooltip for mItemTableId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2;
using M2Client;

public class UILoginBonusBundleData : MonoBehaviour
{
    public GameObject Default;
    public GameObject Rare;
    public GameObject ReceivedRoot;
    /// <summary>
    /// Created once on the first effect and replayed after that; OnDisable stops it immediately.
    /// </summary>
    private Fx mReceiveFx;

    public UILabel Day;

    public UITexture Icon;
    public UISprite IconAdditive;
    public UILabel Amount;
    public UILabel Name;
    public UIEventListener Listener;
    public UIVipLabel VipLabel;

    private M2Int mItemTableId;

    private void Awake()
    {
        Listener.onPress = OnPressBundleData;
    }

    private void OnDisable()
    {
        Fx.StopImmediately(ref mReceiveFx);
    }

    private void OnPressBundleData(GameObject obj, bool state)
    {
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, (int)mItemTableId, state, true));
    }

    public void SetRewardData(int id, int rewardIndex, bool received, bool showEffect)
    {
        var rewardData = M2TableDB.Login_Bonus.GetDataByID(id);

        string itemName = rewardData.REWARD_[rewardIndex];
        int amount = (int)rewardData.REWARD_VALUE_[rewardIndex];
        bool isRare = rewardData.RARE_[rewardIndex].ToBool();

        // The pair's Key is passed on as the VIP level and its Value as the bonus amount.
        var vipMultiply = VipSystem.Instance.CheckLoginRewardMultiply(VipLabel, rewardIndex, LoginBonusType.MONTHLY);

        Default.SetActive(!isRare);
        Rare.SetActive(isRare);

        // The day number is one-based: rewardIndex 0 shows day 1.
        Day.text = string.Format("[b]{0:n0}[/b]", rewardIndex + 1);

        if (received)
        {
            if (showEffect)
            {
                // The stamp stays hidden so the cut scene can reveal it after the effect.
                ReceivedRoot.SetActive(false);
                ShowLoginBonusEffect(itemName, amount, vipMultiply.Key, vipMultiply.Value, rewardIndex);
            }
            else
            {
                ReceivedRoot.SetActive(true);
            }
        }
        else
        {
            ReceivedRoot.SetActive(false);
        }

        var itemData = M2TableDB.Item.GetDataByNAME(itemName);
        mItemTableId = itemData.ID;
        GItemHelper.SetItemIcon((int)mItemTableId, Icon);

        // The -1 cast is only a starting value for the out parameter; if the lookup fails, the
        // overlay is cleared.
        ItemCategory itemCategory = (ItemCategory)(-1);

        if (GItemHelper.TryGetItemTableCategoryByItemTableId((int)mItemTableId, out itemCategory))
        {
            if (itemCategory == ItemCategory.UPGRADE_STONE)
            {
                IconAdditive.spriteName = "ICON_SOULSTONE";
            }
            else
            {
                IconAdditive.spriteName = string.Empty;
            }
        }
        else
        {
            IconAdditive.spriteName = string.Empty;
        }

        if (M2Util.GetItemCategory(itemData.CATEGORY) == SytaVia.ItemCategory.PCSLOT)
        {
            Name.text = GClassHelper.GetNpcClassName(itemData.NAME);
        }
        else
        {
            Name.text = GItemHelper.GetName(itemData);
        }

        Amount.text = string.Format("[b]x{0:n0}[/b]", amount);
    }

    private void ShowLoginBonusEffect(string itemTableName, int amount, int vipLevel, int bonusAmount, int index)
    {
        var cutSceneData = new CutSceneBaseData(Co_ScaleProcess(itemTableName, amount, vipLevel, bonusAmount, index), PriorityType.CUTSCENE_NORMAL_PRIORITY);
        // Input and ESC are restricted while the cut scene runs.
        cutSceneData.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        NotifyMgr.Instance.AddNotifyData(cutSceneData);
    }

    private IEnumerator Co_ScaleProcess(string itemTableName, int amount, int vipLevel, int bonusAmount, int index)
    {
        if (mReceiveFx == null)
        {
            mReceiveFx = Fx.CreateAndPlay("UI_EFFECT@FOCUS_NoLine", Icon.transform, FxUsage.UI);
        }
        else
        {
            mReceiveFx.Play();
        }

        // A real-time wait, so it is not affected by Time.timeScale.
        yield return new WaitForSecondsRealtime(1f);

        ReceivedRoot.SetActive(true);

        ShowRewardList(itemTableName, amount, vipLevel, bonusAmount, index);
    }

    private void ShowRewardList(string itemTableName, int amount, int vipLevel, int bonusAmount, int index)
    {
        int tabBreakIndex = -1;
        string tabLabel = string.Empty;

        var rewardList = new List<IRewardData>();

        var itemData = M2TableDB.Item.GetDataByNAME(itemTableName);
        rewardList.Add(new RewardItemData((int)itemData.ID, amount));

        if (bonusAmount > 0)
        {
            rewardList.Add(new RewardItemData((int)itemData.ID, bonusAmount));
            // With no bonus, tabBreakIndex stays -1. With a bonus, the list holds 2 entries, so it
            // becomes -1 + 2 = 1, the index of the bonus entry.
            tabBreakIndex += rewardList.Count;
            tabLabel = M2Util.OutputStringFormat(M2StrID.POPUP_REWARDLIST_LOGIN_VIP_BONUS_LABEL, (index + 1));
        }
        else
        {
            tabLabel = M2Util.OutputStringFormat(M2StrID.POPUP_REWARDLIST_LOGIN_BONUS_LABEL, (index + 1));
        }

        var pageTitle = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_LOGIN_BONUS_TITLE, StringType.UI);
        var title = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_QUEST_LABEL_BY_MAIL, StringType.UI);
        var pageData = new PageRewardList.PageData(rewardList, title, pageTitle, tabLabel, true, null, tabBreakIndex, vipLevel);
        M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);
    }
}
