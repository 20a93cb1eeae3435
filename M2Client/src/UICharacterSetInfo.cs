/*
 * Displays a character's active equipment set effects, with one popup for the current set
 * descriptions and one for all sets. Callers set the class enum, id and player before RefreshUI.
 * UpdateUI gathers the equipped item ids for a PC class or an NPC, expands each set into one entry
 * per time its requirement is met, and compares that list with the previous one to find new
 * activations. It can announce those as system messages, then stores the new list and the level
 * dictionary. The click handlers open or close the popups and call the optional mOnClickSetInfo
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using M2Client;
using M2;

public class UICharacterSetInfo : MonoBehaviour
{
    // Components
    public UIEventListener SetQuestionListener;
    public UIRecyclingContent SetIcon;

    public GameObject SetDescRoot;
    public UIEventListener SetDescQuestionListener;
    public UIEventListener SetDescCloseListener;
    public UIRecyclingContent SetDesc;

    public GameObject AllSetDescRoot;
    public UIEventListener AllSetDescCloseListener;
    public UIRecyclingContent AllSetDesc;

    // Variables
    public List<M2Int> CurrentSetEffectList = new List<M2Int>();
    public Dictionary<M2Int, int> CurrentSetEffectLevelDic = new Dictionary<M2Int, int>();
    public List<M2Int> AllSetEffectList = new List<M2Int>();
    /// <summary>
    /// Holds positions in the newest effect list for newly activated entries. It is cleared only
    /// when showEffect is false, so with showEffect true, entries from earlier calls stay.
    /// </summary>
    public List<int> ShowEffectIndexList = new List<int>();

    BasePlayer mPlayerData;
    BaseClassEnum mClassEnum;
    M2Int64 mId;
    System.Action mOnClickSetInfo;

    // Unity Methods
    void Awake()
    {
        SetQuestionListener.onClick = OnClickSetQuestion;
        SetDescQuestionListener.onClick = OnClickSetDescQuestion;
        SetDescCloseListener.onClick = OnClickSetDescClose;
        AllSetDescCloseListener.onClick = OnClickAllSetDescClose;

        // Every Item_Set row key is collected and sorted in descending order, the same order used
        // for the current effects.
        foreach (var data in M2TableDB.Item_Set.rowsByID)
        {
            AllSetEffectList.Add(data.Key);
        }
        AllSetEffectList.Sort((M2Int x, M2Int y) =>
            {
                return y.CompareTo(x);
            });
    }

    // Public Methods
    public void SetOnClickSetInfoAction(System.Action onClickSetInfoAction)
    {
        mOnClickSetInfo = onClickSetInfoAction;
    }

    void ResetUI()
    {
        SetDescRoot.SetActive(false);
        AllSetDescRoot.SetActive(false);
        UpdateUI(false, false);
    }

    public void SetCharacterData(BaseClassData classData)
    {
        // A PC is identified by ClassId and an NPC by DbId. Other enum values keep the previous
        // mId but still store their enum.
        if (classData.ClassEnum == BaseClassEnum.PCCLASS)
        {
            SetCharacterId(classData.ClassId);
        }
        else if (classData.ClassEnum == BaseClassEnum.NPC)
        {
            SetCharacterId(classData.DbId);
        }
        SetCharacterClassEnum(classData.ClassEnum);
    }

    public void SetCharacterId(long id)
    {
        mId = id;
    }

    public void SetCharacterClassEnum(BaseClassEnum classEnum)
    {
        mClassEnum = classEnum;
    }

    public void SetCharacterPlayerData(BasePlayer playerData)
    {
        mPlayerData = playerData;
    }

    public void RefreshUI(bool resetUI, bool showEffect, bool showMessage)
    {
        if (resetUI)
        {
            // The reset path closes both popups and recomputes without effects or messages.
            ResetUI();
        }
        else
        {
            UpdateUI(showEffect, showMessage);
        }
    }

    void UpdateUI(bool showEffect, bool showMessage)
    {
        // For enum values other than PCCLASS and NPC, the dictionary stays empty, so no effects
        // are listed.
        Dictionary<int, int> setPartsData = new Dictionary<int, int>();
        switch (mClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                setPartsData = GStatHelper.GetSetTableIdDic(mPlayerData, mPlayerData.GetPcClassEquipDbIds((int)mId));
                break;
            case BaseClassEnum.NPC:
                setPartsData = GStatHelper.GetSetTableIdDic(mPlayerData, mPlayerData.GetNpcEquipDbIds(mId));
                break;
        }

        List<int> effectList = new List<int>();
        foreach (var data in setPartsData)
        {
            Item_Set_Data table = M2TableDB.Item_Set.GetDataByID(data.Key);
            // Keys whose looked-up row has ID 0 are skipped.
            if (table.ID == 0)
            {
                continue;
            }

            int overlapCount = GStatHelper.GetOverlapCount(data.Value, table.REQUIRE_PARTS);
            // Each time the requirement is met adds one copy of the set id. For example, an
            // overlap count of 2 adds the key twice.
            for (int i = 0; i < overlapCount; i++)
            {
                effectList.Add(data.Key);
            }
        }
        // Sorting in descending order places equal ids next to each other, the same order as the
        // stored list.
        effectList.Sort((int x, int y) =>
            {
                return y.CompareTo(x);
            });
        // New activations are looked for only when the effect count has not dropped; on a drop,
        // nothing is added or announced.
        if (effectList.Count >= CurrentSetEffectList.Count)
        {
            List<int> newEffectClassList = new List<int>();
            for (int i = 0; i < effectList.Count; i++)
            {
                int tableId = effectList[i];
                if (newEffectClassList.Contains(tableId))
                {
                    continue;
                }

                List<int> newEffectList = effectList.FindAll((int x) =>
                    {
                        return x == tableId;
                    });
                List<M2Int> currentEffectList = CurrentSetEffectList.FindAll((M2Int x) =>
                    {
                        return (int)x == tableId;
                    });
                // Example: the new list is [5,5,3] and the current list is [5,3]. Id 5 has a
                // difference of 1, and id 3 has a difference of 0.
                int newEffectCount = newEffectList.Count - currentEffectList.Count;
                if (newEffectCount > 0)
                {
                    int currentIndex = -1;
                    while (newEffectCount > 0)
                    {
                        newEffectCount--;
                        // Each search starts after the last match, so the earliest unused
                        // positions are taken. In the example, position 0 is recorded for id 5.
                        currentIndex = effectList.IndexOf(tableId, currentIndex + 1);
                        if (currentIndex > -1)
                        {
                            ShowEffectIndexList.Add(currentIndex);
                        }
                    }
                }

                // Marking the id as handled stops its duplicates later in effectList from being
                // counted again.
                newEffectClassList.Add(tableId);
            }

            if (showMessage)
            {
                for (int i = 0; i < ShowEffectIndexList.Count; i++)
                {
                    // The stored indexes point into this call's effectList to find the set id to
                    // announce.
                    int tableId = effectList[ShowEffectIndexList[i]];
                    Item_Set_Data table = M2TableDB.Item_Set.GetDataByID(tableId);
                    string name = M2Util.OutputString(table.STRING, StringType.ITEM);
                    string messageText = M2Util.OutputStringFormat(M2StrID.MESSAGE_ACTIVATE_SET_EFFECT, name);
                    NotifyMgr.Instance.AddNotifyData(new SystemMessageData(messageText, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY));
                }
            }
        }
        if (!showEffect)
        {
            ShowEffectIndexList.Clear();
        }

        // The list is passed by ref, together with the level dictionary, so the helper can update
        // both for the current equipment.
        CurrentSetEffectList = effectList.ConvertAll(element => (M2Int)element);
        switch (mClassEnum)
        {
            case BaseClassEnum.PCCLASS:
                GStatHelper.GetSetTableLevelDic(mPlayerData, mPlayerData.GetPcClassEquipDbIds((int)mId), ref CurrentSetEffectList, ref CurrentSetEffectLevelDic);
                break;
            case BaseClassEnum.NPC:
                GStatHelper.GetSetTableLevelDic(mPlayerData, mPlayerData.GetNpcEquipDbIds(mId), ref CurrentSetEffectList, ref CurrentSetEffectLevelDic);
                break;
        }

        // Both lists are re-sorted so their contents reflect the recomputed effects.
        SetIcon.SortAlphabetically();
        SetDesc.SortAlphabetically();
        // The question button shows only when no set effect is active.
        SetQuestionListener.gameObject.SetActive(CurrentSetEffectList.Count == 0);
    }

    /// <summary>
    /// Public and not wired in Awake, unlike the other handlers; it opens the current set
    /// description popup.
    /// </summary>
    public void OnClickSetIcon(GameObject obj)
    {
        SetDescRoot.SetActive(true);
        SetDesc.SortAlphabetically();

        if (mOnClickSetInfo != null)
        {
            mOnClickSetInfo();
        }
    }

    /// <summary>
    /// Opens the all-set popup; OnClickSetDescQuestion does the same from inside the description
    /// popup.
    /// </summary>
    void OnClickSetQuestion(GameObject obj)
    {
        AllSetDescRoot.SetActive(true);
        AllSetDesc.SortAlphabetically();

        if (mOnClickSetInfo != null)
        {
            mOnClickSetInfo();
        }
    }

    void OnClickSetDescQuestion(GameObject obj)
    {
        AllSetDescRoot.SetActive(true);
        AllSetDesc.SortAlphabetically();

        if (mOnClickSetInfo != null)
        {
            mOnClickSetInfo();
        }
    }

    void OnClickSetDescClose(GameObject obj)
    {
        SetDescRoot.SetActive(false);
    }

    void OnClickAllSetDescClose(GameObject obj)
    {
        AllSetDescRoot.SetActive(false);
    }
}
