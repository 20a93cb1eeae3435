/*
 * Shows a cost or currency as an icon plus an amount through a UIGoodsLabel, with an optional
 * max-value label. The SetValue overloads set the icon first, then hand the amount and its enough,
 * event and max flags to the label. GetStageCost works out a stage's entry cost after operation
 * events, and SetEnterStageCost uses it to pick the icon and value display for that stage.
 */
using System;
using SytaVia;
using UnityEngine;

public class UIPoint : MonoBehaviour {
    public UISprite Background;
    public UITexture Texture;
    public UIGoodsLabel Value;
    public UILabel MaxValue;

    [NonSerialized]
    public ItemCategory CurrentType = (ItemCategory)(-1);

    public bool BigIcon;
    public bool BottomIcon;

    void OnDisable() {
        if (Texture != null)
            Texture.mainTexture = null;
    }

    public UILabel GetValueLabel() {
        return Value.ValueLabel;
    }
    public long GetValueAmount() {
        return Value.Amount;
    }

    public void SetIcon(ItemCategory type, string itemName = "") {
        // Without a texture nothing changes, neither the value label's type nor CurrentType.
        if (Texture == null) {
            return;
        }
        if (Value != null) {
            Value.SetValueType(type);
        }

        CurrentType = type;
        Texture.gameObject.SafeSetActive(true);
        GUIHelper.SetItemPointTexture(Texture, type, itemName);
    }

    public void SetPointIcon(TexturePointType type) {
        Texture.gameObject.SafeSetActive(true);
        GUIHelper.SetPointTexture(Texture, type);
    }

    public void SetValue(string type, long value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false) {
        // String overloads parse the category name with ToEnumFast and forward to the enum
        // overloads.
        SetValue(type.ToEnumFast<ItemCategory>(), value, checkEnough, hasEvent, checkMax);
    }

    public void SetValue(string type, string value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false) {
        SetValue(type.ToEnumFast<ItemCategory>(), value, checkEnough, hasEvent, checkMax);
    }

    public void SetValue(ItemCategory type, long value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false) {
        SetIcon(type);
        Value.SetValue(type, value, checkEnough, hasEvent, checkMax);
    }

    public void SetPointValue(TexturePointType type, long value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false) {
        SetPointIcon(type);
        Value.SetValue(value);
    }

    public void SetValue(ItemCategory type, string value, bool checkEnough = false, bool hasEvent = false, bool checkMax = false) {
        SetIcon(type);
        Value.SetValue(type, value, checkEnough, hasEvent, checkMax);
    }

    public void SetFree(ItemCategory type, bool hasEvent = false) {
        SetIcon(type);
        Value.SetFree(hasEvent);
    }

    public void SetValueOnlyValue(long value) {
        Value.SetValueOfAmount(value);
    }

    public void SetValueOnlyString(string value) {
        Value.SetValueOfString(value);
    }

    public void SetValueColor(long value, bool enough, bool hasEvent = false, bool isMax = false) {
        Value.SetValueOfAmount(value);
        Value.SetValueColor(enough, hasEvent, isMax);
    }

    public void SetMaxValue(int value, bool checkZero = true) {
        if (this.MaxValue != null) {
            // With checkZero a zero hides the label; with checkZero false a zero is shown through
            // the MAX_VALUE text.
            if(checkZero && (value == 0) ) {
                MaxValue.gameObject.SetActive(false);
                return;
            }

            MaxValue.gameObject.SetActive(true);
            MaxValue.text = M2Util.OutputStringFormat(M2StrID.MAX_VALUE, value);
        }
    }
   
    /// <summary>
    /// hasEvent reports whether an operation event changed the cost; e.g. a town battle cost of 10
    /// that the TOWNBATTLE_PAY_RATE event turns into 5 returns 5 with hasEvent true.
    /// </summary>
    public int GetStageCost(ContentInfo info, out bool hasEvent) {
        int cost = 0;
        if (info.StageType == StageType.TOWNBATTLE) {
            cost = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;

            int calcCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.TOWNBATTLE_PAY_RATE, cost);
            hasEvent = (cost != calcCost) ? true : false;

            return calcCost;
        }
        //기지전 입장비용 이벤트
        Stage_Data tableData = info.GetStageTableData();

        var events = Player.Instance.GetOperationEvent(OperationEventType.FREE_BASE_BATTLE);
        // Any active FREE_BASE_BATTLE event makes treasure stages free.
        if ((events.Count >= 1) && (info.StageType == StageType.TREASURE)) {
            hasEvent = true;
            return 0;
        }

        // Only costs paid in AP_01 go through the PAY_RATE event; other cost items keep the table
        // amount.
        if (tableData.COST_NAME == "AP_01") {
            int originalCost = (int)tableData.COST_NUM;
            int calculatedCost = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.PAY_RATE, originalCost, new ContentOperationEventParam(info));
            hasEvent = (originalCost != calculatedCost) ? true : false;

            return calculatedCost;
        }

        //입장비용 이벤트 없으므로 기본값.
        hasEvent = false;

        return (int)tableData.COST_NUM;        
    }

    public void SetEnterStageCost(ContentInfo info, bool checkEnough = true) {
        int cost = 0;

        bool hasEvent = Player.Instance.HasOperationEventOfContent(info);

        cost = GetStageCost(info, out hasEvent);

        if (info.StageType == StageType.TOWNBATTLE) {
            // Town battle cost is shown as AP.
            SetValue(ItemCategory.AP, cost, checkEnough : checkEnough, hasEvent : hasEvent);
            return;
        }

        //이후, 일반 스테이지 처리, 공용으로 사용한다고 생각하면 될 듯.
        Stage_Data tableData = info.GetStageTableData();
        if (!StringExt.IsNullOrEmtpyOrZero(tableData.COST_NAME)) {
            Item_Data baseItemData = M2TableDB.Item.GetDataByNAME(tableData.COST_NAME);
            ItemCategory categoryType = (ItemCategory)(-1);
            // When the cost item's category cannot be resolved, nothing is displayed.
            if (GItemHelper.TryGetItemTableCategory(baseItemData, out categoryType)) {
                if (categoryType == ItemCategory.EVENTKEY) {
                    SetIcon(categoryType, tableData.COST_NAME);

                    // Event keys show the key's own icon and compare the player's key count with
                    // the cost; e.g. 2 keys against a cost of 3 shows not enough.
                    int currentItemCount = Player.Instance.GetEventKeyCurrentCount(tableData.COST_NAME);
                    SetValueColor(cost, (currentItemCount >= cost), false, false);

                    // Stored directly because SetValueColor takes no checkEnough flag.
                    Value.CurrentCheckEnough = checkEnough;
                }
                else {
                    SetValue(categoryType, cost, checkEnough: checkEnough, hasEvent: hasEvent);
                }
            }
        }
        else {
            Debug.LogErrorFormat("not stage cost name stageId : {0}", tableData.ID);
        }
    }
}
