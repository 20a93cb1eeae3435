/*
 * Fills a before/after panel for class development: combat-power labels with an arrow, and
 * per-stat changes through UIStatHelper.SetChangeData. It covers PC level or rebirth, a PC rebirth
 * preview, and NPC level or break-limit changes. Awake attaches the scroll bar and OnEnable resets
 * the view. The PC and NPC develop setters move the bar to the top and hook UpdateScrollValue to
 * drive DownArrow.
 */
using M2Client;
using UnityEngine;

public class UIClassDevelopStat : MonoBehaviour
{
    public UILabel BeforeCombatPowerStat;
    public GameObject CombatPowerArrow;
    public UILabel AfterCombatPowerStat;

    public UIStatHelper Stat;

    public UIScrollBar ScrollBar;
    public UIScrollView ScrollView;
    public GameObject DownArrow;

    private void Awake()
    {
        ScrollView.verticalScrollBar = ScrollBar;
    }

    private void OnEnable()
    {
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Compares the current state with level 1 at one rebirth more. For example, level 50 at
    /// rebirth 2 is compared with level 1 at rebirth 3. The arrow and after value are shown even
    /// when the powers are equal.
    /// </summary>
    public void SetPcRebirthDevelopStat(BaseClassData baseClassData)
    {
        int level = baseClassData.Level;
        int rebirthLevel = 1;
        int rebirthCount = baseClassData.GetRebirthCount();
        int resetRebirthCount = rebirthCount + 1;

        int curCombatPower = 0;
        Player.Instance.GetPcClassNextLevelBaseCombatPowerByClassId(baseClassData.ClassId,
            level, rebirthCount, out curCombatPower);

        int rebirthCombabtPower = 0;
        Player.Instance.GetPcClassNextLevelBaseCombatPowerByClassId(baseClassData.ClassId,
            rebirthLevel, resetRebirthCount, out rebirthCombabtPower);

        BeforeCombatPowerStat.text = string.Format("{0:n0}", curCombatPower);

        CombatPowerArrow.SetActive(true);
        AfterCombatPowerStat.text = string.Format("{0:n0}", rebirthCombabtPower);

        // The rebirth preview uses a fresh class object with the current rebirth count, and the
        // expected-stat call is given the level and the incremented count.
        PcClassStatCharacter pcClassStatCharacter = new PcClassStatCharacter(baseClassData, null, null, Player.Instance);
        PcClassData newRebirthData = new PcClassData(baseClassData.ClassId);
        newRebirthData.SetRebirthCount(rebirthCount);
        PcClassStatCharacter rebirthPcClassStatCharacter = new PcClassStatCharacter(newRebirthData, null, null, Player.Instance);

        UnitStat curStat = pcClassStatCharacter.GetCharacterBaseStat();
        SytaVia.StatType[] mainStatTypeArray = GClassHelper.GetPcClassMainStatTypes(baseClassData.ClassId);
        UnitStat reBirthStat = rebirthPcClassStatCharacter.GetCharacterTotalBaseStatExpectLevelAndBrakeLimit(rebirthLevel, resetRebirthCount);

        Stat.SetChangeData(curStat, reBirthStat, mainStatTypeArray);
    }

    public void SetPcDevelopStat(BaseClassData baseClassData, int afterLevel, int afterRebirth, bool showAfterInfo = true)
    {
        ScrollBar.value = 0.0f;
        ScrollBar.SetOnChangeAction(UpdateScrollValue);

        int curCombatPower = GStatHelper.GetPcBaseCombatPower(baseClassData);
        int afterCombatPower = 0;

        // An after level of 0 is treated as level 1 before the power lookup and the stat preview.
        if (afterLevel == 0)
        {
            afterLevel = 1;
        }
        Player.Instance.GetPcClassNextLevelBaseCombatPowerByClassId(baseClassData.ClassId, afterLevel, afterRebirth, out afterCombatPower);

        BeforeCombatPowerStat.text = string.Format("{0:n0}", curCombatPower);

        // The arrow and after value are hidden when the preview is off or the power would not
        // change.
        if ((showAfterInfo == false) || (curCombatPower == afterCombatPower))
        {
            CombatPowerArrow.SetActive(false);
            AfterCombatPowerStat.text = string.Empty;
        }
        else
        {
            CombatPowerArrow.SetActive(true);
            AfterCombatPowerStat.text = string.Format("{0:n0}", afterCombatPower);
        }

        PcClassStatCharacter pcClassStatCharacter = new PcClassStatCharacter(baseClassData, null, null, Player.Instance);
        UnitStat curStat = pcClassStatCharacter.GetCharacterBaseStat();
        SytaVia.StatType[] mainStatTypeArray = GClassHelper.GetPcClassMainStatTypes(baseClassData.ClassId);

        UnitStat afterStat = null;
        if (showAfterInfo == true)
        {            
            afterStat = pcClassStatCharacter.GetCharacterTotalBaseStatExpectLevelAndBrakeLimit(afterLevel, afterRebirth);
        }
        else
        {
            // With the preview off, both sides show the current stats, so no change appears.
            afterStat = curStat;
        }

        Stat.SetChangeData(curStat, afterStat, mainStatTypeArray);
    }

    public void SetNpcDevelopStat(BaseClassData baseClassData, int afterLevel, int limitCount, bool showAfterInfo = true)
    {

        ScrollBar.value = 0.0f;
        ScrollBar.SetOnChangeAction(UpdateScrollValue);

        int curCombatPower = GStatHelper.GetNpcBaseCombatPower(baseClassData as NpcClassBaseData);
        int afterCombatPower = 0;

        // An after level of 0 is treated as level 1, as in the PC version.
        if (afterLevel == 0)
        {
            afterLevel = 1;
        }
        Player.Instance.GetNpcNextLevelBaseCombatPower(baseClassData.DbId, afterLevel, limitCount, out afterCombatPower);

        BeforeCombatPowerStat.text = string.Format("{0:n0}", curCombatPower);

        if ((showAfterInfo == false) ||(curCombatPower == afterCombatPower))
        {
            CombatPowerArrow.SetActive(false);
            AfterCombatPowerStat.text = string.Empty;
        }
        else
        {
            CombatPowerArrow.SetActive(true);
            AfterCombatPowerStat.text = string.Format("{0:n0}", afterCombatPower);
        }

        NpcStatCharacter npcStatCharacter = new NpcStatCharacter(baseClassData, null, null);
        UnitStat curStat = npcStatCharacter.GetCharacterBaseStat();
        SytaVia.StatType[] mainStatTypeArray = GClassHelper.GetNpcClassMainStatTypes(baseClassData.ClassId);

        UnitStat afterStat = null;
        if (showAfterInfo == true)
        {
            // A level change takes precedence: if both level and break limit differ, the stats
            // reflect only the new level.
            if (baseClassData.Level != afterLevel)
            {
                afterStat = npcStatCharacter.GetCharacterTotalBaseStatExpectLevel(afterLevel);
            }
            else if (baseClassData.GetBreakLimitLevel() != limitCount)
            {
                afterStat = npcStatCharacter.GetCharacterTotalBaseStatExpectBreakLimit(limitCount);
            }
            else
            {
                afterStat = curStat;
            }
        }
        else
        {
            afterStat = curStat;
        }

        Stat.SetChangeData(curStat, afterStat, mainStatTypeArray);
    }

    /// <summary>
    /// Does nothing until the scroll view has a panel; otherwise it updates DownArrow from the
    /// current bar value.
    /// </summary>
    public void UpdateScrollValue()
    {
        if (ScrollView.panel == null)
        {
            return;
        }

        GUIHelper.UpdateScrollbarArrow(ScrollView, null, null, DownArrow, ScrollBar.value);

    }
    
}
