/*
 * Hosts the automated test driver as a lazily created MonoBehaviour singleton that survives scene
 * loads. UI buttons register under a ButtonKind. The Try helpers click them through mButtonDic,
 * while the Wait helpers poll page state, packets and the connecting indicator once per real-time
 * second. Scenarios run as coroutines on two child runners, one for the scenario and one for
 * screenshots, so each can be stopped alone. While the system is on, mouse queries are answered
 * from fields the driver sets, each held for one frame. Settings come from text files in the
 * working directory, which are created with defaults when missing.
 */
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using static M2TableDB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using ContentsErrorCode = SytaVia.ContentsErrorCode;
using CGPacket = M2Share.Packet.CGPacket;

public partial class AutoTestSystem : MonoBehaviour
{
    /// <summary>
    /// Values are matched against the upper-cased lines of AUTOTEST_TYPE.txt by GetTestType.
    /// </summary>
    private enum AutoTestType
    {
        NONE,
        STAGE,
        PVP,
        STAGEPVP,
        TOWNBATTLE,
        OUTPOST,
        CONNECTCREATEPC,
        CONNECTLOOP
    }

    /// <summary>
    /// Keys under which UI buttons register through AddButton. Several members are looked up by
    /// names built at runtime from a prefix and a two-digit number, so those members must keep
    /// their exact spelling.
    /// </summary>
    public enum ButtonKind
    {
        NONE,

        MOVIE_SKIP,
        CREATE_PC_NEXT,

        CREATE_PC_FACTION_CELESTIAL,
        CREATE_PC_FACTION_DEMONIC,

        CREATE_PC_CLASS_01,
        CREATE_PC_CLASS_02,
        CREATE_PC_CLASS_03,
        CREATE_PC_CLASS_04,
        CREATE_PC_CLASS_05,
        CREATE_PC_CREATE,

        FIRST_PAYMENT_CLOSE,

        TOPBAR_BACK,

        TOWN_MAIN_SPOTROOT,

        WORLDMAP_SPOT_SKYISLE_01,
        WORLDMAP_SPOT_SKYISLE_02,
        WORLDMAP_SPOT_SKYISLE_03,
        WORLDMAP_SPOT_SKYISLE_04,
        WORLDMAP_SPOT_SKYISLE_05,
        WORLDMAP_SPOT_SKYISLE_06,
        WORLDMAP_SPOT_SKYISLE_07,

        SPOTINFO_DIFFICULTY_CHANGE,

        SPOTINFO_DIFFICULTY_01,
        SPOTINFO_DIFFICULTY_02,
        SPOTINFO_DIFFICULTY_03,

        SPOTINFO_ENTER_STAGE_01,
        SPOTINFO_ENTER_STAGE_02,
        SPOTINFO_ENTER_STAGE_03,
        SPOTINFO_ENTER_STAGE_04,
        SPOTINFO_ENTER_STAGE_05,
        SPOTINFO_ENTER_STAGE_06,
        SPOTINFO_ENTER_STAGE_07,

        DISADVENTAGE_ATTRIBUTE_CONFIRM,

        INVENTORY_EXPAND,

        PARTYSETTING_AUTOPARTY,
        PARTYSETTING_ENTER,
        PARTYSETTING_AUTOMATCH,

        SYSTEM_CUTSCENE_SKIP,
        STORYDIALOG_INPUT_AREA,
        SYSTEM_DIALOG_BUTTON_01,
        SYSTEM_DIALOG_BUTTON_02,

        REWARD_SELL,
        REWARD_EQUIP,
        REWARD_CONFIRM,

        ITEMLIST_CONFIRM,
        ITEMLIST_CANCEL,

        REWARDLIST_CONFIRM,
        QUEST_COMPLETE_CONFIRM,

        BATTLEZONE_RESULT_ADDFRIEND_CONFIRM,
        BATTLEZONE_RESULT_BUTTONSET_NEXTSTAGE,
        BATTLEZONE_RESULT_BUTTONSET_WORLDMAP,
        BATTLEZONE_RESULT_BUTTONSET_REMATCH,
        BATTLEZONE_RESULT_BUTTONSET_TOWN,

        SYSTEM_DISABLE_AREA,

        CLASSINFO_CONFIRM,
        CLASSINFO_SELL,
        NPC_CHECK_CONDITION_CONFIRM,

        QUICK_PVP,
        QUICK_PVP_1VS1_SELECT,
        QUICK_PVP_3VS3_SELECT,
        QUICK_PVP_RAID_SELECT,
        QUICK_PVP_BATTLE_FIELD_1_SELECT,

        RAID_SELECT_INDEX_0,
        RAID_STAGE_INDEX_0,

        BATTLE_FIELD_1_STAGE_INDEX_0,

        PVP_MATCH_CANCEL,
        PVP_MATCH_CONFIRM,

        CONTENT_UNLOCK_CONFIRM,

        DEBUG_SERVER_SELECTOR_START,
        TITLE_BACKGROUND,
        TITLE_SERVER_SELECTOR_START,

        TOWN_MAIN_WORLDMAP,

        WORLDMAP_PVPROOT_SKYISLE,
        WORLDMAP_PVP_SKYISLE,

        TOWNBATTLE_READY,
        TOWNBATTLE_PREVIEW_START,
        BATTLEZONE_RESULT_BUTTONSET_RESEARCH,

        AUTO_PLAY_TOGGLE,

        TOWN_MAIN_TOWN,
        TOWN_MAIN_OUTPOST,
        TOWN_MOVE_OUTPOST,
        MOVE_OUTPOST_CONFIRM,
    }

    /// <summary>
    /// Counts polling passes and runs the exceed action on the tenth pass and on every later one.
    /// It never ends the loop that uses it.
    /// </summary>
    private class LoopCheckData
    {
        private int mLoopCount = 0;
        private const int mLoopMaxCount = 10;

        private Action mExceedAction;

        public LoopCheckData()
        {
        }

        public void SetExceedAction(Action exceedAction)
        {
            mExceedAction = exceedAction;
        }

        public void CheckLoop()
        {
            mLoopCount++;
            if (mLoopCount < mLoopMaxCount)
            {
                return;
            }
            if (mExceedAction != null)
            {
                mExceedAction();
            }
        }
    }

    private enum ClickLoopType
    {
        CUSTOM,
        PAGE_OPEN,
        PAGE_EXIST,
        PACKET_RECEIVE,
    }

    /// <summary>
    /// Base for the click-loop checkers. LoopType and ButtonKind record which kind of wait and
    /// which button were involved.
    /// </summary>
    private class ClickLoopCheckData : LoopCheckData
    {
        public ClickLoopType LoopType;
        public ButtonKind ButtonKind;

        public ClickLoopCheckData(ClickLoopType loopType, ButtonKind btnKind) : base()
        {
            LoopType = loopType;
            ButtonKind = btnKind;
        }
    }

    /// <summary>
    /// Logs an error naming the button once a page-open click loop passes the limit.
    /// </summary>
    private class PageOpenClickLoopCheckData : ClickLoopCheckData
    {
        private UIPageKind[] mPageKinds;

        public PageOpenClickLoopCheckData(ButtonKind btnKind, params UIPageKind[] pageKinds) : base(ClickLoopType.PAGE_OPEN, btnKind)
        {
            mPageKinds = pageKinds;
            SetExceedAction(() =>
            {
                Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. {0} : {1}", string.Format("Page({0}) is not open.", mPageKinds), btnKind);
            });
        }
    }

    /// <summary>
    /// Same as the page-open checker, for page-exist waits.
    /// </summary>
    private class PageExistClickLoopCheckData : ClickLoopCheckData
    {
        private UIPageKind[] mPageKinds;

        public PageExistClickLoopCheckData(ButtonKind btnKind, params UIPageKind[] pageKinds) : base(ClickLoopType.PAGE_EXIST, btnKind)
        {
            mPageKinds = pageKinds;
            SetExceedAction(() =>
            {
                Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. {0} : {1}", string.Format("Page({0}) is not exist.", mPageKinds), btnKind);
            });
        }
    }

    /// <summary>
    /// Same as the page-open checker, naming the packet id that never arrived.
    /// </summary>
    private class PacketReceiveClickLoopCheckData : ClickLoopCheckData
    {
        private CGPacket.CGPacketId mPacketId;

        public PacketReceiveClickLoopCheckData(ButtonKind btnKind, CGPacket.CGPacketId packetId) : base(ClickLoopType.PACKET_RECEIVE, btnKind)
        {
            mPacketId = packetId;
            SetExceedAction(() =>
            {
                Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. {0} : {1}", string.Format("Packet({0}) is not received.", mPacketId), btnKind);
            });
        }
    }

    private static AutoTestSystem mInstance = null;
    public static AutoTestSystem Instance
    {
        get
        {
            // Created only during play and once GameManager exists; otherwise Instance stays null.
            // InitAutoTestSystem runs once, right after the component is added.
            if (mInstance == null && Application.isPlaying == true && GameManager.Instance != null)
            {
                GameObject obj = new GameObject("AutoTestSystem");
                GameObject.DontDestroyOnLoad(obj);
                mInstance = obj.SafeGetComponent<AutoTestSystem>();
                mInstance.InitAutoTestSystem();
            }
            return mInstance;
        }
    }
    
    /// <summary>
    /// Static defaults that InitAutoTestSystem overwrites from the config files.
    /// </summary>
    public static bool UseAutoTestLog = true;
    public static bool UseAutoScreenShot = true;
    public static int AutoScreenShotInterval = 5;

    /// <summary>
    /// Checks mInstance directly, so reading this property before creation returns false instead of
    /// creating the singleton.
    /// </summary>
    public static bool UseAutoTestSystem
    {
        get
        {
            if (mInstance == null)
            {
                return false;
            }

            return Instance.mUseAutoTestSystem;
        }
    }

    /// <summary>
    /// 여러곳에서 동시에 접근하는걸 방지하기위한 플래그
    /// </summary>
    private bool mChecked = false;
    /// <summary>
    /// The frame in which a simulated mouse state was first reported; see CheckFrameCount.
    /// </summary>
    private int mCheckedFrameCount = 0;

    /// <summary>
    /// Creates child objects Current and ScreenShot, each with an AutoTestCoroutine, so scenario
    /// and screenshot coroutines can be stopped independently. It then loads settings and applies
    /// and saves low graphics options.
    /// </summary>
    private void InitAutoTestSystem()
    {
        GameObject current = new GameObject("Current");
        current.transform.SetParent(transform);
        mCurrentCoroutine = current.SafeGetComponent<AutoTestCoroutine>();
        GameObject screenShot = new GameObject("ScreenShot");
        screenShot.transform.SetParent(transform);
        mScreenShotCoroutine = screenShot.SafeGetComponent<AutoTestCoroutine>();

        UseAutoTestLog = GetUseLog();
        UseAutoScreenShot = GetUseScreenShot();
        AutoScreenShotInterval = GetScreenShotInterval();
        // SetAutoTestSystem stops both runners, so it has to come after they are created.
        SetAutoTestSystem(false);

        GM2Enum.CHEAT_STOP_LOBBYALPHA = true;

        if (OptionData.Instance != null)
        {
            OptionData.Instance.OnAutoPowerSaveMode = false;
            OptionData.Instance.EasyGraphicQuality = GraphicQuality.LOW;
            OptionData.Instance.GraphicQuality = GraphicQuality.LOW;
            OptionData.Instance.ShadowQuality = ShadowQuality.LOW;
            OptionData.Instance.DisplayEffect = false;
            OptionData.Instance.DisplayDamageFont = false;
            OptionData.Instance.Apply();
            OptionData.Instance.Save();
        }
    }

    /// <summary>
    /// Every switch, on or off, stops both runners first and then reads AUTOTEST_SHOW_LOG.txt
    /// again.
    /// </summary>
    public void SetAutoTestSystem(bool use)
    {
        StopAutoTestSystemCoroutine();
        StopAutoScreenShotCoroutine();
        mUseAutoTestSystem = use;
        mShowLog = GetShowLog();
    }

    private void StopAutoTestSystemCoroutine()
    {
        mCurrentCoroutine.StopAllCoroutines();
    }

    private void StopAutoScreenShotCoroutine()
    {
        mScreenShotCoroutine.StopAllCoroutines();
    }

    private bool mUseAutoTestSystem = false;

    private Dictionary<ButtonKind, UIAutoTestButton> mButtonDic = new Dictionary<ButtonKind, UIAutoTestButton>(new AutoTestSystemButtonKindComparer());

    /// <summary>
    /// The polling period in seconds for WaitForNextInterval, which is also the pause after each
    /// TryClickOnce.
    /// </summary>
    private const float mCheckIntervalSecond = 1f;

    /// <summary>
    /// Registering the same kind again replaces the earlier button.
    /// </summary>
    public void AddButton(ButtonKind kind, UIAutoTestButton button)
    {
        if (mButtonDic.ContainsKey(kind))
        {
            mButtonDic[kind] = button;
        }
        else
        {
            mButtonDic.Add(kind, button);
        }
    }

    private void ResetCheck()
    {
        mChecked = false;
    }

    /// <summary>
    /// Makes a simulated mouse state visible for exactly one frame. The first query after a Set
    /// records the frame and returns true, and later queries in that frame also return true. A
    /// query in a later frame returns false so the caller clears its flag. If SetMouseButtonDown is
    /// called before frame 100, queries in frame 100 return true and the first query in frame 101
    /// returns false.
    /// </summary>
    private bool CheckFrameCount()
    {
        if (mChecked)
        {
            if (Time.frameCount == mCheckedFrameCount)
            {
                return true;
            }
            return false;
        }

        mChecked = true;
        mCheckedFrameCount = Time.frameCount;
        return true;
    }

    public void CaptureScreenShot()
    {
        // Captures only while the battle page exists. Files go to a relative Screenshot folder and
        // are named with the current time to the second.
        if (!IsPageExist(UIPageKind.Page_BattleZone_Battle))
        {
            return;
        }    

        string dir = "Screenshot";

        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        string screenShotName = string.Format("{0}/ATS_{1}.png", dir, TimeUtil.GetCurrentDateTimeGMT9().ToString("yy_MM_dd_HH_mm_ss"));
        Application.CaptureScreenshot(screenShotName);
    }

    /// <summary>
    /// Runs on mScreenShotCoroutine until stopped. The first capture comes one full interval after
    /// the start.
    /// </summary>
    private IEnumerator Co_CaptureScreenShot()
    {
        while (true)
        {
            yield return WaitForSecondsRealtime(AutoScreenShotInterval);
            CaptureScreenShot();
        }
    }

    private bool mShowLog = false;

    private AutoTestCoroutine mCurrentCoroutine;
    private AutoTestCoroutine mScreenShotCoroutine;

    /// <summary>
    /// Free inventory slots at or below this count make reward handling sell instead of equip.
    /// </summary>
    private const int mInventorySellCount = 7;

    private bool mGatherAcquireLog = false;

    /// <summary>
    /// Simulated state for mouse buttons 0 to 2, indexed the same way as the Input mouse calls; any
    /// index above 2 is out of range.
    /// </summary>
    private bool[] mMouseButtonDown = new bool[3];
    private bool[] mMouseButtonUp = new bool[3];
    private bool[] mMouseButton = new bool[3];
    private Vector2 mMousePosition;

    private bool mLogInitialize = false;
    private string mLogPath = string.Empty;

    private List<SytaVia.EquipItem> mEquipList = new List<SytaVia.EquipItem>();
    private Dictionary<int, int> mAssetDic = new Dictionary<int, int>();

    private int mPcGainExp;
    private int mNpcGainMinExp;

    /// <summary>
    /// Stores a zero for the first item table id of each ItemCategory except NONE, adding keys that
    /// are missing. Keys added only by AddAcquiredAssetInfo keep their values.
    /// </summary>
    private void ResetAssetInfo()
    {
        string[] names = Enum.GetNames(typeof(ItemCategory));
        for(int i = 0; i < names.Length; i++)
        {
            ItemCategory category = names[i].ToEnumFast(ItemCategory.NONE);
            if(category == ItemCategory.NONE)
            {
                continue;
            }
            int itemTableId = GItemHelper.GetFirstItemTableIdByCategory(category);
            if (itemTableId > 0)
            {
                if (!mAssetDic.ContainsKey(itemTableId))
                {
                    mAssetDic.Add(itemTableId, 0);
                }
                else
                {
                    mAssetDic[itemTableId] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Collects only while logging and gathering are both on. An equip is recorded only when Player
    /// has no equip data for its item id.
    /// </summary>
    public void AddAcquiredEquip(SytaVia.EquipItem equip)
    {
        if(!UseAutoTestLog)
        {
            return;
        }

        if(!mGatherAcquireLog)
        {
            return;
        }

        if(equip == null)
        {
            return;
        }

        M2Client.EquipItem equipData = Player.Instance.GetEquipDataByEquipItemDbId(equip.ItemId);
        if(equipData == null)
        {
            mEquipList.Add(equip);
        }
    }

    /// <summary>
    /// Formats each recorded equip as grade, rarity and name, separated by a comma and space. It
    /// then empties the list, so each call reports only the equips gathered since the previous
    /// call.
    /// </summary>
    private string GetAcquiredEquip()
    {
        StringBuilder sb = new StringBuilder();

        for(int i = 0; i < mEquipList.Count; i++)
        {
            string name = GItemHelper.GetName(mEquipList[i].ItemTableId, mEquipList[i]);
            sb.AppendFormat("{0}성_{1}_{2}", mEquipList[i].Grade, mEquipList[i].Rarity, name);
            if (i < mEquipList.Count - 1)
            {
                sb.Append(", ");
            }
        }

        mEquipList.Clear();

        return sb.ToString();
    }

    /// <summary>
    /// For each asset, adds the reported amount minus the player's stored amount at call time. A
    /// stored 100 and a reported 130 adds 30.
    /// </summary>
    public void AddAcquiredAssetInfo(Dictionary<int, int> assetDic)
    {
        if (!UseAutoTestLog)
        {
            return;
        }

        if (!mGatherAcquireLog)
        {
            return;
        }

        if (assetDic == null)
        {
            return;
        }

        var enumerator = assetDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            int itemTableId = enumerator.Current.Key;
            if (!mAssetDic.ContainsKey(itemTableId))
            {
                mAssetDic.Add(itemTableId, 0);
            }
            // Unknown ids get a zero entry first so the += has a key to add to.
            mAssetDic[itemTableId] += enumerator.Current.Value - GetAssetValue(itemTableId);
        }
    }

    /// <summary>
    /// Same difference rule as the dictionary overload, for a list of asset entries.
    /// </summary>
    public void AddAcquiredAssetInfo(List<PlayerAssetInfo> assetList)
    {
        if (!UseAutoTestLog)
        {
            return;
        }

        if (!mGatherAcquireLog)
        {
            return;
        }

        if (assetList == null)
        {
            return;
        }

        for (int i = 0; i < assetList.Count; i++)
        {
            int itemTableId = assetList[i].TableId;
            if (!mAssetDic.ContainsKey(itemTableId))
            {
                mAssetDic.Add(itemTableId, 0);
            }
            mAssetDic[itemTableId] += assetList[i].Amount - GetAssetValue(itemTableId);
        }
    }

    /// <summary>
    /// Walks mAssetDic the same way GetAllAssetName does, so values line up with the header names
    /// as long as no keys are added in between. It then sets every counter back to zero.
    /// </summary>
    private string GetAcquiredAssetInfo()
    {
        StringBuilder sb = new StringBuilder();

        var enumerator = mAssetDic.GetEnumerator();
        int i = 0;
        while (enumerator.MoveNext())
        {
            sb.AppendFormat("{0}", enumerator.Current.Value);
            // i counts separators and stops one short of the count, so no comma follows the last
            // value.
            if (i < mAssetDic.Count - 1)
            {
                sb.Append(", ");
                i++;
            }
        }

        ResetAssetInfo();

        return sb.ToString();
    }

    /// <summary>
    /// Reads the player's current amount of an item. Currency-like categories are read by category,
    /// key and material categories by table id, and event keys by their current count. Unknown ids
    /// and other categories give 0.
    /// </summary>
    private int GetAssetValue(int itemTableId)
    {
        int amount = 0;

        ItemCategory category = ItemCategory.NONE;
        if (GItemHelper.TryGetItemCategoryById(itemTableId, out category))
        {
            switch(category)
            {
                case ItemCategory.RUBIT:
                case ItemCategory.POINT:
                case ItemCategory.AP:
                case ItemCategory.DARKCRYSTAL:
                case ItemCategory.PCEXP:
                case ItemCategory.NPCEXP:
                case ItemCategory.ACADEMY_KNOWLEDGE:
                case ItemCategory.BATTLEZONE_COIN:
                case ItemCategory.BATTLEZONE_CREDIT:
                case ItemCategory.RAID_TICKET:
                case ItemCategory.CONTRIBUTE_POINT:
                    amount = Player.Instance.GetAsset(category);
                    break;
                case ItemCategory.WORLDKEY:
                case ItemCategory.DUNGEON_KEY:
                case ItemCategory.TIMELIMIT_DUNGEONKEY:
                case ItemCategory.PVPKEY:
                case ItemCategory.RAIDKEY:
                case ItemCategory.MULTIROOM_RAIDKEY:
                case ItemCategory.GUILD_RAIDKEY:
                case ItemCategory.MULTIROOM_WAVEKEY:
                case ItemCategory.BATTLEFIELDKEY:
                case ItemCategory.EMBLEMS:
                case ItemCategory.CONTRIBUTEGOODS:
                case ItemCategory.CONTRIBUTEGOODS_PART:
                case ItemCategory.CONTRIBUTEGOODS_SET:
                case ItemCategory.LABKEY:
                case ItemCategory.RESEARCH_MATERIAL:
                case ItemCategory.CHAOS_FRACTION:
                case ItemCategory.COSTUME_RECYCLING_MATERIAL:
                    amount = Player.Instance.GetAsset(itemTableId);
                    break;
                case ItemCategory.EVENTKEY:
                    amount = Player.Instance.GetEventKeyCurrentCount(itemTableId);
                    break;

            }
        }
        return amount;
    }

    /// <summary>
    /// Uses the localized name when the row has a STRING entry; otherwise it uses the raw NAME.
    /// </summary>
    private string GetAllAssetName()
    {
        StringBuilder sb = new StringBuilder();

        var enumerator = mAssetDic.GetEnumerator();
        int i = 0;
        while (enumerator.MoveNext())
        {
            Item_Data itemData = Item.GetDataByID(enumerator.Current.Key);
            if (!itemData.STRING.IsNullOrEmtpyOrZero())
            {
                sb.Append(GItemHelper.GetName(itemData));
            }
            else
            {
                sb.Append(itemData.NAME);
            }
            if (i < mAssetDic.Count - 1)
            {
                sb.Append(", ");
                i++;
            }
        }

        return sb.ToString();
    }

    public void SetPcGainExp(int exp)
    {
        mPcGainExp = exp;
    }

    public void SetNpcGainMinExp(int exp)
    {
        mNpcGainMinExp = exp;
    }

    /// <summary>
    /// Read-and-clear: returns the stored exp and sets it to 0, so each value is reported once.
    /// </summary>
    private int GetPcGainExp()
    {
        int exp = mPcGainExp;
        mPcGainExp = 0;
        return exp;
    }

    private int GetNpcGainMinExp()
    {
        int exp = mNpcGainMinExp;
        mNpcGainMinExp = 0;
        return exp;
    }

    private void WriteAutoStageResult(int stageTableId)
    {
    }

    /// <summary>
    /// Picks the first unused file name for this player and hour, trying suffixes 00, 01 and so on,
    /// and writes the CSV header there. The asset columns come from GetAllAssetName. It runs once
    /// per instance.
    /// </summary>
    private void CheckLogFile()
    {
        if (!mLogInitialize)
        {
            string current = TimeUtil.GetCurrentDateTimeGMT9().ToString("yy_MM_dd_HH");
            {
                for (int i = 0; ; i++)
                {
                    mLogPath = string.Format("M2_LOG/AUTOSTAGE_{0}_{1}{2:00}.csv", Player.Instance.Name, current, i);
                    string fullPath = GFileUtility.PathForDocumentsFile(mLogPath);
                    if (!File.Exists(fullPath))
                    {
                        string header = string.Format("시간, 닉네임, 스테이지, 클리어 타임, 달성도, 직업 경험치, 추종자 최소 경험치, 그래픽, 그림자, 최고FPS, 최저FPS, 평균FPS, {0}, 아이템\n", GetAllAssetName());
                        GFileUtility.AppendText(mLogPath, header, false);
                        break;
                    }
                }
                mLogInitialize = true;
            }
        }
    }

    /// <summary>
    /// When the system is off, this defers to Unity Input. When on, a set flag reads true during
    /// the frame of the first query and is cleared on the first query in a later frame.
    /// </summary>
    public bool GetMouseButtonDown(int index)
    {
        if(!UseAutoTestSystem)
        {
            return Input.GetMouseButtonDown(index);
        }

        if(mMouseButtonDown[index])
        {
            if(CheckFrameCount())
            {
                return true;
            }
            mMouseButtonDown[index] = false;
            return false;
        }
        return false;
    }

    public void SetMouseButtonDown(int index, bool buttonDown)
    {
        // ResetCheck lets the next query open a new one-frame window. mChecked is shared, so the
        // three button states use the same window.
        ResetCheck();
        mMouseButtonDown[index] = buttonDown;
    }

    public bool GetMouseButtonUp(int index)
    {
        if (!UseAutoTestSystem)
        {
            return Input.GetMouseButtonUp(index);
        }

        if (mMouseButtonUp[index])
        {
            if (CheckFrameCount())
            {
                return true;
            }
            mMouseButtonUp[index] = false;
            return false;
        }
        return false;
    }

    public void SetMouseButtonUp(int index, bool buttonUp)
    {
        ResetCheck();
        mMouseButtonUp[index] = buttonUp;
    }

    public bool GetMouseButton(int index)
    {
        if (!UseAutoTestSystem)
        {
            return Input.GetMouseButton(index);
        }

        if (mMouseButton[index])
        {
            if(CheckFrameCount())
            {
                return true;
            }
            mMouseButton[index] = false;
            return false;
        }
        return false;
    }

    public void SetMouseButton(int index, bool button)
    {
        ResetCheck();
        mMouseButton[index] = button;
    }

    /// <summary>
    /// While the system is on, the stored position is returned even if SetMousePosition was never
    /// called.
    /// </summary>
    public Vector2 MousePosition
    {
        get
        {
            if (!UseAutoTestSystem)
            {
                return Input.mousePosition;
            }

            return mMousePosition;
        }
    }

    public void SetMousePosition(float x, float y)
    {
        mMousePosition = new Vector2(x, y);
    }

    #region WAIT

    /// <summary>
    /// Kinds listed here are checked as main pages; every other kind is checked through the
    /// additive-page calls.
    /// </summary>
    private bool IsAdditivePage(UIPageKind kind)
    {
        switch (kind)
        {
            case UIPageKind.Main_ServerSelecter:
            case UIPageKind.Main_Loading:
            case UIPageKind.Main_Title:
            case UIPageKind.Main_MoviePlayer:
            case UIPageKind.Page_BattleZone_Battle:
            case UIPageKind.Page_BattleZone_Result:
            case UIPageKind.Page_BattleZone_TownBattle_Result:
            case UIPageKind.Page_BattleZone_Raid_Result:
            case UIPageKind.Page_BattleZone_RealTime_Result:
            case UIPageKind.Page_TownBattle_Preview:
            case UIPageKind.Page_Town_Main:
            case UIPageKind.Page_TownMap_Main:
            case UIPageKind.Page_CreatePc_Main:
            case UIPageKind.Page_Loading_Default:
            case UIPageKind.Page_WorldMap_Main:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// True when any given kind is the current page of its layer: the top additive page or the
    /// current main page.
    /// </summary>
    private bool IsPageOpen(params UIPageKind[] kinds)
    {
        for (int i = 0; i < kinds.Length; i++)
        {
            UIPageKind kind = kinds[i];
            if (IsAdditivePage(kind))
            {
                if (M2.UI.GetCurrentAdditivePageKind() == kind)
                {
                    return true;
                }
            }
            else
            {
                if (M2.UI.GetCurrentPageKind() == kind)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any given kind exists anywhere in its layer, even if it is covered by another
    /// page.
    /// </summary>
    private bool IsPageExist(params UIPageKind[] kinds)
    {
        for (int i = 0; i < kinds.Length; i++)
        {
            UIPageKind kind = kinds[i];
            if (IsAdditivePage(kind))
            {
                if (M2.UI.IsExistsAdditivePageKind(kind))
                {
                    return true;
                }
            }
            else
            {
                if (M2.UI.IsExistsPageKind(kind))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Polls once per interval until any kind is open. It has no timeout, and it logs from the
    /// tenth pass on only when mShowLog is set.
    /// </summary>
    private IEnumerator WaitForPageOpen(params UIPageKind[] kinds)
    {
        string pageNames = string.Empty;
        for (int i = 0; i < kinds.Length; i++)
        {
            pageNames += string.Format("{0}.", kinds[i]);
        }

        LoopCheckData data = new LoopCheckData();
        data.SetExceedAction(() =>
        {
            Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. Page({0}) is not open.", pageNames);
        });
        while (true)
        {
            bool open = false;
            for (int i = 0; i < kinds.Length; i++)
            {
                UIPageKind kind = kinds[i];
                if (IsPageOpen(kind))
                {
                    open = true;
                    break;
                }
            }
            
            if(open)
            {
                break;
            }

            yield return WaitForNextInterval();
            
            if(mShowLog)
            {
                data.CheckLoop();
            }
        }
    }

    /// <summary>
    /// Same as WaitForPageOpen, with presence anywhere in the layer as the condition.
    /// </summary>
    private IEnumerator WaitForPageExist(params UIPageKind[] kinds)
    {
        string pageNames = string.Empty;
        for (int i = 0; i < kinds.Length; i++)
        {
            pageNames += string.Format("{0}.", kinds[i]);
        }

        LoopCheckData data = new LoopCheckData();
        data.SetExceedAction(() =>
        {
            Debug.LogErrorFormat("[ATS] LoopCount exceed MaxCount. Page({0}) is not exist.", pageNames);
        });
        while (true)
        {
            bool open = false;
            for (int i = 0; i < kinds.Length; i++)
            {
                UIPageKind kind = kinds[i];
                if (IsPageExist(kind))
                {
                    open = true;
                    break;
                }
            }

            if (open)
            {
                break;
            }

            yield return WaitForNextInterval();

            if (mShowLog)
            {
                data.CheckLoop();
            }
        }
    }

    /// <summary>
    /// Registers a handler for packetId under this object, waits until it fires, removes it, and
    /// then waits for the connecting indicator to clear. action runs inside the handler, before the
    /// loop notices the flag.
    /// </summary>
    private IEnumerator WaitForPacketReceive(CGPacket.CGPacketId packetId, Action<PacketBase> action = null)
    {
        bool received = false;
        PacketHandler.SetPacketHandler(this, packetId, (PacketBase recvedPacket) =>
        {
            received = true;
            if (action != null)
            {
                action(recvedPacket);
            }
        });

        while (!received)
        {
            yield return WaitForNextInterval();
        }

        PacketHandler.RemovePacketHandler(this, packetId);

        yield return WaitForConnectingEnd();
    }

    /// <summary>
    /// Always waits at least one interval, then keeps waiting until the connecting indicator is
    /// hidden.
    /// </summary>
    private IEnumerator WaitForConnectingEnd()
    {
        while (true)
        {
            yield return WaitForNextInterval();
            if (!M2.UI.IsShowConnecting())
            {
                break;
            }
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime is a CustomYieldInstruction, which is an IEnumerator, so it can be
    /// returned directly and yielded by callers.
    /// </summary>
    private IEnumerator WaitForNextInterval()
    {
        return WaitForSecondsRealtime(mCheckIntervalSecond);
    }

    private IEnumerator WaitForSecondsRealtime(float seconds)
    {
        return new WaitForSecondsRealtime(seconds);
    }

    #endregion

    #region TRY
    /// <summary>
    /// Clicks right away when the kind is registered; an unregistered kind only logs an error.
    /// </summary>
    public void TryClick(ButtonKind kind)
    {
        if (mButtonDic.ContainsKey(kind))
        {
            mButtonDic[kind].TryClick(mShowLog);
        }
        else
        {
            Debug.LogErrorFormat("[ATS] Button doesn't init : {0}", kind);
        }
    }

    /// <summary>
    /// Clicks and then waits one interval. An unregistered kind logs and returns at once without
    /// waiting.
    /// </summary>
    private IEnumerator TryClickOnce(ButtonKind kind)
    {
        if (mButtonDic.ContainsKey(kind))
        {
            mButtonDic[kind].TryClick(mShowLog);
            yield return WaitForNextInterval();
        }
        else
        {
            Debug.LogErrorFormat("[ATS] Button doesn't init : {0}", kind);
        }
    }

    /// <summary>
    /// Sets an OnClick callback that records the first click the button reports. Until then it
    /// clicks once per interval. func is checked on every pass and alone ends the loop, so the loop
    /// can keep waiting after the click has landed. data logs only when mShowLog is set.
    /// </summary>
    private IEnumerator TryClickUntilFunc(ButtonKind btnKind, Func<bool> func, ClickLoopCheckData data = null)
    {
        if (mButtonDic.ContainsKey(btnKind))
        {
            bool click = false;
            mButtonDic[btnKind].SetOnClick((obj) =>
            {
                click = true;
            });

            while (true)
            {
                if (!click)
                {
                    TryClick(btnKind);
                }

                if (func())
                {
                    break;
                }

                yield return WaitForNextInterval();
                
                if (mShowLog && data != null)
                {
                    data.CheckLoop();
                }
            }
        }
        else
        {
            Debug.LogErrorFormat("[ATS] Button doesn't init : {0}", btnKind);
        }
    }

    /// <summary>
    /// Stops once any of pageKinds is open. Several kinds allow alternative outcomes, as with the
    /// class-info sell button.
    /// </summary>
    private IEnumerator TryClickUntilPageOpen(ButtonKind btnKind, params UIPageKind[] pageKinds)
    {
        yield return TryClickUntilFunc(btnKind, () =>
        {
            for (int i = 0; i < pageKinds.Length; i++)
            {
                if (IsPageOpen(pageKinds[i]))
                {
                    return true;
                }
            }
            return false;
        }, new PageOpenClickLoopCheckData(btnKind, pageKinds));
    }

    private IEnumerator TryClickUntilPageExist(ButtonKind btnKind, params UIPageKind[] pageKinds)
    {
        yield return TryClickUntilFunc(btnKind, () =>
        {
            for (int i = 0; i < pageKinds.Length; i++)
            {
                if (IsPageExist(pageKinds[i]))
                {
                    return true;
                }
            }
            return false;
        }, new PageExistClickLoopCheckData(btnKind, pageKinds));
    }

    /// <summary>
    /// The handler is installed before the first click so a quick reply is not missed. It is
    /// removed after the loop, and then the connecting indicator is awaited.
    /// </summary>
    private IEnumerator TryClickUntilPacketReceive(ButtonKind btnKind, CGPacket.CGPacketId packetId, Action<PacketBase> action = null)
    {
        bool received = false;
        PacketHandler.SetPacketHandler(this, packetId, (PacketBase recvedPacket) =>
        {
            received = true;
            if (action != null)
            {
                action(recvedPacket);
            }
        });
        yield return TryClickUntilFunc(btnKind, () =>
        {
            if (received)
            {
                return true;
            }
            return false;
        }, new PacketReceiveClickLoopCheckData(btnKind, packetId));
        PacketHandler.RemovePacketHandler(this, packetId);

        yield return WaitForConnectingEnd();
    }

    /// <summary>
    /// Waits for a page to open, then clicks once.
    /// </summary>
    private IEnumerator TryClickAfterPageOpen(ButtonKind btnKind, params UIPageKind[] pageKinds)
    {
        yield return WaitForPageOpen(pageKinds);
        yield return TryClickOnce(btnKind);
    }

    private IEnumerator TryClickAfterPageExist(ButtonKind btnKind, params UIPageKind[] pageKinds)
    {
        yield return WaitForPageExist(pageKinds);
        yield return TryClickOnce(btnKind);
    }

    /// <summary>
    /// Clicks only when auto play is MANUAL, and keeps going until it reads FULL_AUTO or SEMI_AUTO.
    /// </summary>
    private IEnumerator TryClickAutoPlayToggle()
    {
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.MANUAL)
        {
            yield return TryClickUntilFunc(ButtonKind.AUTO_PLAY_TOGGLE, () =>
            {
                return LevelController.Instance.AutoPlayLevel == AutoPlayLevel.FULL_AUTO || LevelController.Instance.AutoPlayLevel == AutoPlayLevel.SEMI_AUTO;
            });
        }
    }
    #endregion

    #region ATS Config
    /// <summary>
    /// Config readers share one pattern: if the file exists its last line is parsed; otherwise the
    /// file is created holding the default. A failed parse sets the result to false or 0, not the
    /// default, so an empty file turns logging off.
    /// </summary>
    private bool GetUseLog()
    {
        string line = string.Empty;
        bool useLog = true;
        string path = "AUTOTEST_LOG.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            bool.TryParse(line, out useLog);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(useLog);
            sw.Close();
        }
        return useLog;
    }

    private bool GetUseScreenShot()
    {
        string line = string.Empty;
        bool useScreenShot = true;
        string path = "AUTOTEST_SCREENSHOT.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            bool.TryParse(line, out useScreenShot);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(useScreenShot);
            sw.Close();
        }
        return useScreenShot;
    }

    private int GetScreenShotInterval()
    {
        string line = string.Empty;
        int screenshotInterval = 5;
        string path = "AUTOTEST_SCREENSHOT_INTERVAL.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            // A non-number in the file gives an interval of 0.
            int.TryParse(line, out screenshotInterval);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(screenshotInterval);
            sw.Close();
        }
        return screenshotInterval;
    }

    private bool GetShowLog()
    {
        string line = string.Empty;
        bool showLog = true;
        string path = "AUTOTEST_SHOW_LOG.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            bool.TryParse(line, out showLog);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(showLog);
            sw.Close();
        }
        return showLog;
    }

    /// <summary>
    /// Chooses a scenario from AUTOTEST_TYPE.txt. NONE switches the system off, and each other type
    /// starts its scenario entry point.
    /// </summary>
    public void AutoTestByTestType()
    {
        AutoTestType testType = GetTestType();
        switch (testType)
        {
            case AutoTestType.NONE:
                SetAutoTestSystem(false);
                break;
            case AutoTestType.STAGE:
                AutoConnectCreatePcStage();
                break;
            case AutoTestType.PVP:
                AutoConnectCreatePcPVP();
                break;
            case AutoTestType.STAGEPVP:
                AutoConnectCreatePcStagePVP();
                break;
            case AutoTestType.TOWNBATTLE:
                AutoConnectCreatePcTownBattle();
                break;
            case AutoTestType.OUTPOST:
                AutoConnectCreatePcOutpost();
                break;
            case AutoTestType.CONNECTCREATEPC:
                AutoConnectCreatePc();
                break;
            case AutoTestType.CONNECTLOOP:
                AutoConnectLoop();
                break;
        }
    }

    /// <summary>
    /// Every line is upper-cased and converted with NONE as the default, so the last line decides
    /// the result.
    /// </summary>
    private AutoTestType GetTestType()
    {
        AutoTestType testType = AutoTestType.NONE;
        string path = "AUTOTEST_TYPE.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine().ToUpper();
                testType = line.ToEnumFast(AutoTestType.NONE);
            }
            sr.Close();
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(testType.ToString());
            sw.Close();
        }
        return testType;
    }

    private string GetDeviceIdForm()
    {
        // The default format pads the number to six digits: 42 gives AUTO000042. The file's last
        // line replaces it when present.
        string deviceIdForm = "AUTO{0:000000}";
        string path = "AUTOTEST_DEVICEID_FORM.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            while (!sr.EndOfStream)
            {
                deviceIdForm = sr.ReadLine();
            }
            sr.Close();
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(deviceIdForm);
            sw.Close();
        }
        return deviceIdForm;
    }

    /// <summary>
    /// Works as a persistent counter. It reads the last line, adds one if it parses, and appends
    /// the result, so successive calls on a missing file return 0, 1, 2. An unparsable last line
    /// yields 0 without an increment.
    /// </summary>
    private int GetDeviceIdNum()
    {
        string line = string.Empty;
        int deviceIdNum = 0;
        string path = "AUTOTEST_DEVICEID_NUM.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            if (int.TryParse(line, out deviceIdNum))
            {
                deviceIdNum++;
            }
        }

        StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.UTF8);
        sw.WriteLine(deviceIdNum);
        sw.Close();
        
        return deviceIdNum;
    }

    /// <summary>
    /// A missing file means 100, so mid-stage registration always happens until the file is edited.
    /// </summary>
    private int GetRegisterChance()
    {
        string line = string.Empty;
        int pvpRegisterChance = 100;
        string path = "AUTOTEST_PVP_REGISTER_CHANCE.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            int.TryParse(line, out pvpRegisterChance);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(pvpRegisterChance);
            sw.Close();
        }

        return pvpRegisterChance;
    }

    private StageType GetMatchSelect()
    {
        string line = "100,0,0,0";
        string path = "AUTOTEST_MATCH_SELECT_CHANCE.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            line = sr.ReadLine();
            sr.Close();
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(line);
            sw.Close();
        }

        string[] tokens = line.Split(',');
        int[] chances = new int[] { 25, 50, 75, 100 };
        StageType[] types = new StageType[] { StageType.PVP1, StageType.REALTIME_PVP_3VS3, StageType.RAID, StageType.BATTLE_FIELD_1 };
        for (int i = 0; i < tokens.Length; i++)
        {
            if (i >= chances.Length)
            {
                break;
            }

            int.TryParse(tokens[i], out chances[i]);
        }

        StageType type = types[0];
        int random = UnityEngine.Random.Range(0, 100);
        for (int i = 0; i < chances.Length; i++)
        {
            if (random < chances[i])
            {
                type = types[i];
                break;
            }
        }
        return type;
    }

    /// <summary>
    /// The default is 0, so matches are never cancelled unless the file says otherwise.
    /// </summary>
    private int GetCancelChance()
    {
        string line = string.Empty;
        int pvpCancelChance = 0;
        string path = "AUTOTEST_PVP_CANCEL_CHANCE.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);

            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
            }
            sr.Close();

            int.TryParse(line, out pvpCancelChance);
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(pvpCancelChance);
            sw.Close();
        }
        return pvpCancelChance;
    }

    /// <summary>
    /// Finds the open spot rows for spotIndex and picks the one whose DIFFICULTY is S followed by
    /// the number, so difficulty 2 matches S2. It returns the id of that row's stageIndex-th stage,
    /// counting from 1. It returns 0 when no spot list is found.
    /// </summary>
    private int GetStageTableIdByIndex(int difficulty, int spotIndex, int stageIndex)
    {
        List<Spot_Data> spotTableDataList = null;
        if (GStageHelper.TryGetOpenSpotDataList(OpenSpotSelectType.SPOT_INDEX, spotIndex, out spotTableDataList))
        {
            string difficultyStr = string.Format("S{0}", difficulty);
            Spot_Data spotTableData = spotTableDataList.Find(x => x.DIFFICULTY == difficultyStr);
            string stageName = spotTableData.STAGE_[stageIndex - 1];
            Stage_Data stageTableData = Stage.GetDataByNAME(stageName);
            return (int)stageTableData.ID;
        }
        return 0;
    }
    #endregion

    #region ATS Tester
    /// <summary>
    /// Requires the server selector itself, unlike the stage and PvP entry points, which also
    /// accept the title page.
    /// </summary>
    public void AutoConnectCreatePc(int factionKey = -1)
    {
        if (!IsPageOpen(UIPageKind.Main_ServerSelecter) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectCreatePc(factionKey));
    }

    /// <summary>
    /// Connects without a preset, creating a character if the account is new, and then switches the
    /// system off.
    /// </summary>
    private IEnumerator Co_AutoConnectCreatePc(int factionKey)
    {
        int deviceIdNum = GetDeviceIdNum();
        yield return WaitForSecondsRealtime(3);
        yield return Co_ServerSelect(deviceIdNum);
        yield return Co_AutoConnect(deviceIdNum, factionKey, false);
        SetAutoTestSystem(false);
    }

    public void AutoConnectLoop()
    {
        if (!IsPageOpen(UIPageKind.Main_ServerSelecter) || M2.UI.GetAdditivePageCount() > 0)
        {
            SetAutoTestSystem(false);
            SystemDialogData.Create("디버그 서버 선택창에서 실행 하세요.", DialogButtonType.ONE_BUTTON).Show(false);
            return;
        }

        mCurrentCoroutine.StartCoroutine(Co_AutoConnectLoop());
    }

    /// <summary>
    /// A login loop: it logs in from the title page, then either waits out the battle page or
    /// clears lobby popups. It then sends the admin command main and confirms the dialog to return
    /// to the title, and repeats without end.
    /// </summary>
    private IEnumerator Co_AutoConnectLoop()
    {
        int deviceIdNum = GetDeviceIdNum();
        yield return Co_ServerSelect(deviceIdNum);

        bool existAccount = true;
        bool useSelector = false;

        while (true)
        {
            yield return Co_WaitMaintenance();

            IPageView page = M2.UI.GetPage(UIPageKind.Main_Title);
            UITitle pageComp = M2UIDefine.GetPageComponent<UITitle>(page);

            ButtonKind startButtonKind = useSelector ? ButtonKind.TITLE_SERVER_SELECTOR_START : ButtonKind.TITLE_BACKGROUND;
            yield return TryClickUntilPacketReceive(startButtonKind, CGPacket.CGPacketId.GC_LoginAnsPacketId, (recvedPacket) =>
            {
                CGPacket.GCLoginAnsPacket loginAnsPacket = recvedPacket as CGPacket.GCLoginAnsPacket;
                if (loginAnsPacket.ErrorCode == ContentsErrorCode.LOGIN_NOT_EXIST_ACCOUNT)
                {
                    existAccount = false;
                }
            });

            if (!existAccount)
            {
                yield return WaitForPageOpen(UIPageKind.Page_BattleZone_Battle);
                yield return WaitForNextInterval();
            }
            else
            {
                yield return Co_SkipBaseAction();
            }

            yield return Co_AdminCommand("main");
            yield return TryClickOnce(ButtonKind.SYSTEM_DIALOG_BUTTON_01);
            yield return WaitForPageOpen(UIPageKind.Main_Title);
        }
    }

    /// <summary>
    /// Sets the SDK machine id from the device-id format and this number, and copies it into the
    /// selector input before starting, so the login uses that machine id. Nothing is clicked if the
    /// selector component is missing.
    /// </summary>
    private IEnumerator Co_ServerSelect(int deviceIdNum)
    {
        SDKBinderManager.Instance.MachineId = string.Format(GetDeviceIdForm(), deviceIdNum);
        IPageView page = M2.UI.GetPage(UIPageKind.Main_ServerSelecter);
        PageServerSelect pageComp = M2UIDefine.GetPageComponent<PageServerSelect>(page);
        if (pageComp != null)
        {
            pageComp.MachineIdInput.value = SDKBinderManager.Instance.MachineId;
            yield return TryClickUntilPageOpen(AutoTestSystem.ButtonKind.DEBUG_SERVER_SELECTOR_START, UIPageKind.Main_Title);
        }
    }

    /// <summary>
    /// Logs in by clicking the title background until the login answer arrives. If the server
    /// reports no account, it skips the tutorial intro, creates a character and skips the rest of
    /// the tutorial, optionally applying a preset. It then calls itself to log in again with the
    /// same device number.
    /// </summary>
    private IEnumerator Co_AutoConnect(int deviceIdNum, int factionKey, bool usePreset)
    {
        bool existAccount = true;
        bool useSelector = false;

        yield return Co_WaitMaintenance();

        IPageView page = M2.UI.GetPage(UIPageKind.Main_Title);
        UITitle pageComp = M2UIDefine.GetPageComponent<UITitle>(page);

        if (useSelector)
        {
            yield return TryClickUntilPacketReceive(AutoTestSystem.ButtonKind.TITLE_SERVER_SELECTOR_START, CGPacket.CGPacketId.GC_LoginAnsPacketId, (recvedPacket) =>
            {
                CGPacket.GCLoginAnsPacket loginAnsPacket = null;
                if (recvedPacket is CGPacket.GCLoginAnsPacket)
                {
                    loginAnsPacket = recvedPacket as CGPacket.GCLoginAnsPacket;
                }
                if (loginAnsPacket.ErrorCode == ContentsErrorCode.LOGIN_NOT_EXIST_ACCOUNT)
                {
                    existAccount = false;
                }
            });
        }
        else
        {
            yield return TryClickUntilPacketReceive(AutoTestSystem.ButtonKind.TITLE_BACKGROUND, CGPacket.CGPacketId.GC_LoginAnsPacketId, (recvedPacket) =>
            {
                CGPacket.GCLoginAnsPacket loginAnsPacket = null;
                if (recvedPacket is CGPacket.GCLoginAnsPacket)
                {
                    loginAnsPacket = recvedPacket as CGPacket.GCLoginAnsPacket;
                }
                if (loginAnsPacket.ErrorCode == ContentsErrorCode.LOGIN_NOT_EXIST_ACCOUNT)
                {
                    existAccount = false;
                }
            });
        }

        if (!existAccount)
        {
            yield return Co_SkipTutorialStage();

            // An unspecified faction alternates by device number: even numbers get 1 and odd
            // numbers get 0.
            if (factionKey == -1)
            {
                factionKey = 0;
                if (deviceIdNum % 2 == 0)
                {
                    factionKey = 1;
                }
            }

            yield return WaitForPageOpen(UIPageKind.Page_CreatePc_Main);
            yield return Co_AutoCreatePc(deviceIdNum, factionKey);
            yield return Co_SkipTutorialAndPreset(usePreset);
            yield return Co_AutoConnect(deviceIdNum, factionKey, usePreset);
        }
    }

    /// <summary>
    /// Waits for the info-server connector to exist, then for its maintenance request to succeed,
    /// then for the title login state machine to be at NONE or START.
    /// </summary>
    private IEnumerator Co_WaitMaintenance()
    {
        while (true)
        {
            if (InfoServerConnector.Instance != null)
            {
                break;
            }
            yield return WaitForNextInterval();
        }

        while (true)
        {
            if (InfoServerConnector.Instance.RequestSuccessed(InfoServerReqType.Maintenance))
            {
                break;
            }
            yield return WaitForNextInterval();
        }

        IPageView page = M2.UI.GetPage(UIPageKind.Main_Title);
        UITitle pageComp = M2UIDefine.GetPageComponent<UITitle>(page);
        while (true)
        {
            LoginState state = (LoginState)pageComp.LoginFSM.GetCurrentState();
            if (state == LoginState.NONE || state == LoginState.START)
            {
                break;
            }
            yield return WaitForNextInterval();
        }
    }

    /// <summary>
    /// Skips the intro movie into the tutorial battle, then stops its triggers before GameManager
    /// creates the character.
    /// </summary>
    private IEnumerator Co_SkipTutorialStage()
    {
        yield return WaitForPageOpen(UIPageKind.Main_MoviePlayer);

        yield return TryClickUntilPageOpen(AutoTestSystem.ButtonKind.MOVIE_SKIP, UIPageKind.Page_BattleZone_Battle);

        yield return WaitForPageOpen(UIPageKind.Page_BattleZone_Battle);
        yield return WaitForNextInterval();

        GameManager.Instance.TriggerSystem.StopAllTrigger();

        GameManager.Instance.CreatePc();
    }

    /// <summary>
    /// Waits for the story dialog and optionally applies a preset. It clears all tutorials by admin
    /// command and sends main only if no dialog is showing; the dialog's first button is clicked
    /// afterwards either way.
    /// </summary>
    private IEnumerator Co_SkipTutorialAndPreset(bool usePreset)
    {
        yield return WaitForPageOpen(UIPageKind.Page_StoryDialog);

        if (usePreset)
        {
            yield return Co_PresetAccount();
        }

        yield return Co_AdminCommand("clearalltutorial");
        if (!PageSystem.Instance.IsShowSystemDialog())
        {
            yield return Co_AdminCommand("main");
        }
        yield return TryClickOnce(AutoTestSystem.ButtonKind.SYSTEM_DIALOG_BUTTON_01);
    }

    /// <summary>
    /// Presses the top-bar back button each pass until no start-point action, notify, back button
    /// or additive page remains. Along the way it skips cutscenes and closes the first-payment
    /// page.
    /// </summary>
    private IEnumerator Co_SkipBaseAction()
    {
        yield return WaitForPageOpen(UIPageKind.Page_Town_Main);

        while(
            NotifyMgr.Instance.IsShowStartPointAction() ||
            NotifyMgr.Instance.IsShowNotify() ||
            PageSystem.Instance.TopBar.ReturnListener.gameObject.activeInHierarchy ||
            M2.UI.GetAdditivePageCount() > 0)
        {
            if (PageSystem.Instance.CutsceneSkipRoot.activeInHierarchy)
            {
                yield return TryClickOnce(AutoTestSystem.ButtonKind.SYSTEM_CUTSCENE_SKIP);
            }
            if(IsPageOpen(UIPageKind.Page_FirstPaymentEvent))
            {
                yield return TryClickOnce(AutoTestSystem.ButtonKind.FIRST_PAYMENT_CLOSE);
            }
            yield return TryClickOnce(AutoTestSystem.ButtonKind.TOPBAR_BACK);
        }
    }

    /// <summary>
    /// Finds the highest ID among NORMAL stages and clears the range from 1 to that ID by admin
    /// command, with the extra argument 3.
    /// </summary>
    private IEnumerator Co_Cheat_ClearStageAll()
    {
        int lastTableId = 0;
        var tableList = Stage.SelectByTYPE("NORMAL");
        for (int i = 0; i < tableList.Count; i++)
        {
            if (tableList[i].ID > lastTableId)
            {
                lastTableId = (int)tableList[i].ID;
            }
        }

        yield return Co_AdminCommand(string.Format("clearstagerange {0} {1} {2}", 1, lastTableId, 3));
    }

    /// <summary>
    /// Picks one id at random from the first line. With the six default ids, each is chosen with
    /// probability 1/6, and a non-numeric pick sends nothing.
    /// </summary>
    private IEnumerator Co_PresetAccount()
    {
        string line = "605,606,607,608,609,1500";
        string path = "AUTOTEST_PRESET.txt";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            line = sr.ReadLine();
            sr.Close();
        }
        else
        {
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
            sw.WriteLine(line);
            sw.Close();
        }

        string[] tableIds = line.Split(',');
        int randomIndex = UnityEngine.Random.Range(0, tableIds.Length);
        int tableId = 0;
        if(int.TryParse(tableIds[randomIndex], out tableId))
        {
            yield return Co_AdminCommand(string.Format("presetaccount {0}", tableId));
        }
    }

    /// <summary>
    /// Sends the command and waits for the generic admin answer; postAction receives that packet.
    /// </summary>
    private IEnumerator Co_AdminCommand(string command, Action<PacketBase> postAction = null)
    {
        CGPacket.CGAdminCommandReqPacket adminPacket = new CGPacket.CGAdminCommandReqPacket();
        adminPacket.Command = command;
        GGameServer.Instance.Send(adminPacket);

        yield return WaitForPacketReceive(CGPacket.CGPacketId.GC_AdminCommandAnsPacketId, postAction);
    }

    #endregion
}
