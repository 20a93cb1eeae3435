/*
 * A single reward card that is filled from a reward entry, flown into place and then flipped open
 * with grade-based textures and effects. SetData must run first: it stores the reward, picks the
 * effect row for its grade, and hides the card at zero scale. The caller then sets the start pose
 * with TweenStep1, runs the move with TweenStep2, sets the flip timing with TweenRotationData, and
 * enables clicking with CardOpenEnable. Opening goes through an optional shake and white-out, then
 * two quarter turns on Y, reporting progress through the ReturnAction callbacks and finally the
 * end action.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using LandData = M2Client.LandData;
using NpcStorageData = M2Client.NpcStorageData;

public class UIArtifactResultCard : MonoBehaviour {
    /// <summary>
    /// Stage labels kept in CardTweenActionType and passed to the callbacks; CARD_OPEN_READY is
    /// only sent from the click path, where the callback's answer decides whether opening goes
    /// ahead.
    /// </summary>
    public enum CardTweenType {
        CARD_MOVE_START,
        CARD_MOVE_END,
        CARD_ROTATION_START,
        CARD_ROTATION_END,
        CARD_OPEN_READY
    }
    /// <summary>
    /// Stage callback; its bool result is read only for CARD_OPEN_READY, where false cancels the
    /// open, and is ignored for the move and rotation stages.
    /// </summary>
    public delegate bool ReturnAction(UIArtifactResultCard card, CardTweenType type);

    public UITexture Icon;
    public GameObject FrontObj;
    public GameObject BackObj;
    public UITexture FrontTexture;
    public UITexture BackTexture;
    public UINpcRank NpcRank;
    public GameObject Grade;
    public UILabel Name;
    public UISprite RarityBG;
    public UIEventListener CardListener;
    public UITexture SetEffectIcon;
    public UIClassAttributeRole ClassAttributeRole;
    /// <summary>
    /// Resting position that the first TweenStep2 overload flies the card to; Awake fills it from
    /// the prefab layout when that is not the origin.
    /// </summary>
    public Vector3 LastPosition = Vector3.zero;
    /// <summary>
    /// Becomes true only halfway through the flip, when the front face is shown, and is reset by
    /// SetData.
    /// </summary>
    public bool Open = false;
    public int CardIndex;
    public RewardType CardRewardType;
    public int CardRewardAmount;
    public long CardRewardKey;
    public CardTweenType CardTweenActionType;

    private UIPanel mCardBackPanel;
    private UIPanel mCardPanel;
    private Fx mCardBackFx;
    private Fx mCardOpenFx;
    private Fx mCardOpenBackgroundFx;
    private Fx mCardShakeFx;
    private Fx mWhiteOutFx;
    /// <summary>
    /// Makes sure LastPosition is captured at most once.
    /// </summary>
    private bool mLastPositionSave = false;
    private float mCardScale = 1.0f;
    private float RotationTweenTime;

    private ReturnAction mReturnAction;
    private ReturnAction mReturnCardOpenAction;
    /// <summary>
    /// Effect row chosen from the reward's grade in SetCardTextureName; the move-end and flip steps
    /// read it, so they fail if SetData has not run.
    /// </summary>
    private ArtifactCardEffectData mEffectData;
    /// <summary>
    /// Called once the flip has fully ended, after mReturnAction.
    /// </summary>
    private System.Action<UIArtifactResultCard> mEndAction;

    private class ArtifactCardEffectData {
        public int MinGrade;
        public string FrontCardTextureName;
        public string BackCardTextureName;
        public string BackCardFxName;
        public string CardOpenFxName;
        public string CardOpenBackgroundFxName;
        public Color NameColor;
        public bool EnableShake;
    }

    /// <summary>
    /// Rows must stay in descending MinGrade order, because GetEffectData takes the first row whose
    /// MinGrade the grade reaches. Only the two highest rows set a background effect and shake.
    /// </summary>
    private readonly ArtifactCardEffectData[] ARTIFACT_CARD_EFFECT_DATA = new ArtifactCardEffectData[] {
        // 6=레전더리 7=에픽
        new ArtifactCardEffectData() { MinGrade = 6, FrontCardTextureName = "IMG_UI@IMG_CARD_RAINBOW_FRONT", BackCardTextureName = "IMG_UI@IMG_CARD_RAINBOW_BACK", BackCardFxName = "UI_EFFECT@ARTIFACT_RESULT_BACK_GOLD", CardOpenFxName = "UI_EFFECT@ARTIFACT_RESULT_GOLD", CardOpenBackgroundFxName = "ETC_FX@Gacha_Turn_03", NameColor = new Color32(251, 217, 56, 255), EnableShake = true },
        // 5=유니크
        new ArtifactCardEffectData() { MinGrade = 5, FrontCardTextureName = "IMG_UI@IMG_CARD_GOLD_FRONT", BackCardTextureName = "IMG_UI@IMG_CARD_GOLD_BACK", BackCardFxName = "UI_EFFECT@ARTIFACT_RESULT_BACK_GOLD", CardOpenFxName = "UI_EFFECT@ARTIFACT_RESULT_GOLD", CardOpenBackgroundFxName = "ETC_FX@Gacha_Turn_04", NameColor = new Color32(251, 217, 56, 255), EnableShake = true },
        // 4=레어
        new ArtifactCardEffectData() { MinGrade = 4, FrontCardTextureName = "IMG_UI@IMG_CARD_GOLD_FRONT", BackCardTextureName = "IMG_UI@IMG_CARD_GOLD_BACK", BackCardFxName = "UI_EFFECT@ARTIFACT_RESULT_BACK_GOLD", CardOpenFxName = "UI_EFFECT@ARTIFACT_RESULT_GOLD", NameColor = new Color32(251, 217, 56, 255), EnableShake = false },
        // 1~3일반
        new ArtifactCardEffectData() { MinGrade = 1, FrontCardTextureName = "IMG_UI@IMG_CARD_SILVER_FRONT", BackCardTextureName = "IMG_UI@IMG_CARD_SILVER_BACK", BackCardFxName = "UI_EFFECT@ARTIFACT_RESULT_BACK_SILVER", CardOpenFxName = "UI_EFFECT@ARTIFACT_RESULT_SILVER", NameColor = new Color32(145, 203, 227, 255), EnableShake = false },
    };

    /// <summary>
    /// Saves the layout position once, so later moves do not overwrite the resting spot.
    /// </summary>
    private void Awake() {
        if (transform.localPosition != Vector3.zero && !mLastPositionSave) {
            mLastPositionSave = true;
            LastPosition = transform.localPosition;
        }
    }

    /// <summary>
    /// Releases the icon and card textures and stops every effect this card started, so a disabled
    /// card keeps no textures or running effects.
    /// </summary>
    private void OnDisable() {
        //텍스처 메모리 반환 (보상 카드)
        Icon.mainTexture = null;
        FrontTexture.mainTexture = null;
        BackTexture.mainTexture = null;
        SetEffectIcon.mainTexture = null;

        Fx.StopImmediately(ref mCardBackFx);
        Fx.StopImmediately(ref mCardOpenFx);
        Fx.StopImmediately(ref mCardOpenBackgroundFx);
        Fx.StopImmediately(ref mCardShakeFx);
        Fx.StopImmediately(ref mWhiteOutFx);
    }

    /// <summary>
    /// Hides the optional NPC and set-effect widgets and resets the rarity background, because a
    /// card can be reused for a different reward type.
    /// </summary>
    public void ResetUI() {
        NpcRank.SafeSetActive(false);
        SetEffectIcon.SafeSetActive(false);
        ClassAttributeRole.SafeSetActive(false);
        RarityBG.spriteName = "ICON_BG_N_01";
    }

    /// <summary>
    /// Each reward type finds its table row through a different lookup (item ID, equip DB ID, NPC
    /// storage key, land ID), then sets the grade-based card look, name, grade and icon. COSTUME
    /// only gets the default card look from grade 0.
    /// </summary>
    public void SetData(RewardType type, int amount, long key, int index, UIPanel fxPanel, UIPanel cardPanel, System.Action<UIArtifactResultCard> endAction) {
        CardIndex = index;
        CardRewardType = type;
        CardRewardAmount = amount;
        CardRewardKey = key;
        mCardBackPanel = fxPanel;
        mCardPanel = cardPanel;
        mEndAction = endAction;

        ResetUI();

        switch (type) {
            case RewardType.ITEM:
                Item_Data itemTableData = M2TableDB.Item.GetDataByID((System.Int32)key);
                SetCardTextureName((int)itemTableData.GRADE);
                Name.text = M2Util.OutputString(itemTableData.STRING, StringType.ITEM, true);
                GUIHelper.UpdateGrade(Grade, (int)itemTableData.GRADE);
                SetIcon(itemTableData);

                break;

            case RewardType.COSTUME:
                SetCardTextureName(0);
                break;

            case RewardType.EQUIP:
                EquipItem equipData = Player.Instance.GetEquipDataByEquipItemDbId(key);
                Item_Data equipTableData = M2TableDB.Item.GetDataByID((System.Int32)equipData.ItemTableId);
                SetCardTextureName((int)equipTableData.GRADE);
                SetEffectIcon.SetSetEffectIcon((int)equipData.ItemSetTableId);
                Name.text = GItemHelper.GetName(equipData);
                GUIHelper.UpdateGrade(Grade, (IGrade)equipData);
                SetIcon(equipTableData);
                RarityBG.UpdateBackgroundByItemRarity(equipData.Rarity);
                break;

            case RewardType.NPC:
                // Only NPC rewards show rank and class attribute or role; ResetUI hid them for
                // every other type.
                NpcRank.SafeSetActive(true);
                ClassAttributeRole.SafeSetActive(true);

                NpcStorageData npcData = Player.Instance.GetNpcStorageData(key);
                SetCardTextureName((int)npcData.Grade);
                Name.text = GClassHelper.GetNpcClassName(npcData);
                GUIHelper.UpdateGrade(Grade, (IGrade)npcData);
                SetNpcRank(npcData);
                NPC_Class_Data npcTableData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
                ClassAttributeRole.SetAttribute(M2EnumHelper.ToEnumFast<ClassAttribute>(npcTableData.ATTRIBUTE, ClassAttribute.NONE));
                ClassAttributeRole.SetRole(GClassHelper.GetNpcClassRole((int)npcTableData.ID));
                SetIcon(npcTableData);
                // Falls back to rank A when the table's RANK text is not a known value.
                RarityBG.UpdateBackgroundByNpcRank(M2EnumHelper.ToEnumFast<GClassHelper.NPC_RANK>(npcTableData.RANK, GClassHelper.NPC_RANK.A));
                break;

            case RewardType.LAND:
                LandData landStorageData = Player.Instance.GetLandData((int)key);
                Land_Data landTableData = M2TableDB.Land.GetDataByID((int)landStorageData.TableId);
                SetCardTextureName((int)landStorageData.Grade);
                Name.text = GLandHelper.GetName(landTableData);
                GUIHelper.UpdateGrade(Grade, (IGrade)landStorageData);
                SetIcon(landTableData);
                break;
        }

        //연출을위해 카드를 감춘다.
        transform.localScale = Vector3.zero;
        // The front starts turned 180 degrees, so after the whole card turns from 0 to 180 it
        // faces forward; at the 90-degree midpoint both faces are edge-on, which hides the swap.
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        FrontObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
        FrontObj.SafeSetActive(false);
        BackObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
        BackObj.SafeSetActive(true);

        // Clears the click handler and callbacks left from a previous use, so a reused card cannot
        // be opened until CardOpenEnable is called again.
        CardListener.onClick = null;
        mReturnAction = null;
        Open = false;
    }

    /// <summary>
    /// With no row, or a row whose icon name is empty, the icon is cleared.
    /// </summary>
    public void SetIcon(Item_Data itemTableData = null) {
        if (itemTableData == null) {
            SetTexture(null);
            return;
        }

        // Parses the category text case-insensitively; text that matches no ItemCategory value
        // makes Enum.Parse throw.
        var category = (ItemCategory)System.Enum.Parse(typeof(ItemCategory), itemTableData.CATEGORY, true);

        if (category == ItemCategory.NPC_CLASS) {
            //NPC Class 아이템인 경우 Table이 여러개이므로 걸러낸다.
            NPC_Class_Data npcTableData = M2TableDB.NPC_Class.GetDataByCLASS(itemTableData.NAME);
            // NPC class and land items take their icon from the matching NPC or land table row,
            // looked up by the item's NAME.
            SetIcon(npcTableData);
        }
        else if (category == ItemCategory.LAND) {
            Land_Data landTableData = M2TableDB.Land.GetDataByNAME(itemTableData.NAME);
            SetIcon(landTableData);
        }
        else {
            string iconName = itemTableData.GetIconName();
            if (!string.IsNullOrEmpty(iconName)) {
                SetTexture(ResourceMgr.LoadTexture(iconName));
                // The mask is applied only after a texture has loaded; an empty icon name just
                // clears the icon.
                GUIHelper.SetItemMask(itemTableData, Icon);
            }
            else {
                SetTexture(null);
            }
        }
    }

    public void SetIcon(Land_Data landTableData) {
        SetTexture(landTableData.GetLandIcon());
    }

    public void SetIcon(NPC_Class_Data npcTableData) {
        if (npcTableData == null) {
            SetTexture(null);
            return;
        }

        if (npcTableData.ICON.IsNullOrEmtpyOrZero()) {
            SetTexture(null);
            return;
        }

        Texture t = ResourceMgr.LoadTexture(npcTableData.ICON);
        SetTexture(t);
    }

    /// <summary>
    /// Every icon path except SetIcon(string) goes through here, which also clears any material set
    /// earlier on the widget.
    /// </summary>
    private void SetTexture(Texture rt) {
        Icon.mainTexture = rt;
        Icon.material = null;
    }

    /// <summary>
    /// Uses the resource manager instance loader and leaves Icon.material unchanged.
    /// </summary>
    public void SetIcon(string iconName) {
        Icon.mainTexture = ResourceMgr.Instance.LoadData<Texture>(iconName);
    }

    /// <summary>
    /// Returns the first row whose MinGrade is at or below the grade. For example, grade 7 or 6
    /// gives the first row, grade 5 the second, grade 3 the last. A grade below every MinGrade,
    /// such as the 0 used for COSTUME, also falls back to the last row.
    /// </summary>
    private ArtifactCardEffectData GetEffectData(int grade) {
        var count = ARTIFACT_CARD_EFFECT_DATA.Length;

        for (var i = 0; i < count; i++) {
            if (grade < ARTIFACT_CARD_EFFECT_DATA[i].MinGrade) {
                continue;
            }

            return ARTIFACT_CARD_EFFECT_DATA[i];
        }

        return ARTIFACT_CARD_EFFECT_DATA[count - 1];
    }

    private void SetCardTextureName(int grade) {
        mEffectData = GetEffectData(grade);

        Name.UpdateLabelColor(mEffectData.NameColor);
        FrontTexture.mainTexture = ResourceMgr.LoadTexture(mEffectData.FrontCardTextureName);
        BackTexture.mainTexture = ResourceMgr.LoadTexture(mEffectData.BackCardTextureName);
    }

    private void SetNpcRank(NpcClassBaseData npcData) {
        NpcRank.SetRankWithCircle(npcData);
    }

    /// <summary>
    /// Snaps the card to its start pose with no animation; SetData left it at zero scale.
    /// </summary>
    public void TweenStep1(Vector3 scale, Vector3 position) {
        transform.localScale = scale;
        transform.localPosition = position;
    }

    /// <summary>
    /// Moves the card to LastPosition while scaling it, both after the same delay. Finishing the
    /// scale tween triggers TweenStep2End.
    /// </summary>
    public void TweenStep2(Vector3 scale, float tweenTime, float delay, ReturnAction TweenEndCallBack) {
        CardTweenActionType = CardTweenType.CARD_MOVE_START;

        mReturnAction = TweenEndCallBack;
        mCardScale = scale.x;

        TweenPosition tPosition = TweenPosition.Begin(gameObject, tweenTime, LastPosition);
        tPosition.delay = delay;
        TweenScale tScale = TweenScale.Begin(gameObject, tweenTime, scale);
        tScale.delay = delay;
        tScale.method = UITweener.Method.EaseInOut;
        tScale.SetOnFinishedAction(TweenStep2End);
    }


    //[카드상자 개편] 최종 위치 변경
    public void TweenStep2(Vector3 scale, float tweenTime, float delay, ReturnAction TweenEndCallBack, Vector3 moveEndpos) {
        CardTweenActionType = CardTweenType.CARD_MOVE_START;

        mReturnAction = TweenEndCallBack;

        TweenPosition tPosition = TweenPosition.Begin(gameObject, tweenTime, moveEndpos);
        tPosition.delay = delay;
        TweenScale tScale = TweenScale.Begin(gameObject, tweenTime, scale);
        tScale.delay = delay;
        tScale.method = UITweener.Method.EaseInOut;
        tScale.SetOnFinishedAction(TweenStep2End);
    }

    /// <summary>
    /// Reports CARD_MOVE_END, then starts the card-back effect on the back panel at the card's
    /// world position, drawn in front of that panel's widgets. Needs SetData's panel and effect
    /// row.
    /// </summary>
    public void TweenStep2End() {
        CardTweenActionType = CardTweenType.CARD_MOVE_END;

        if (mReturnAction != null) {
            mReturnAction(this, CardTweenType.CARD_MOVE_END);
        }
        mCardScale = transform.localScale.x;

        if (!mEffectData.BackCardFxName.IsNullOrEmtpyOrZero()) {
            mCardBackFx = Fx.CreateAndPlay(mEffectData.BackCardFxName, mCardBackPanel.transform, FxUsage.UI);
            mCardBackFx.SetPosition(this.transform.position, true);

            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mCardBackPanel, mCardBackFx.gameObject, false);
        }
    }

    /// <summary>
    /// Passing false leaves any existing click handler in place and only replaces the open
    /// callback.
    /// </summary>
    public void CardOpenEnable(bool enable, ReturnAction returnCardOpenAction = null) {
        if (enable) {
            CardListener.onClick = OnClickCardOpen;
        }

        mReturnCardOpenAction = returnCardOpenAction;
    }

    /// <summary>
    /// Must be called before the card opens: both flip halves use RotationTweenTime. It also
    /// replaces mReturnAction, so the move-end and flip-end callbacks share that field and the last
    /// one set wins.
    /// </summary>
    public void TweenRotationData(float tweenTime, ReturnAction TweenEndCallBack) {
        RotationTweenTime = tweenTime;
        mReturnAction = TweenEndCallBack;
    }

    /// <summary>
    /// Used only for rows with EnableShake. Clicking is turned off first, so a second click cannot
    /// restart the sequence.
    /// </summary>
    private void ShakeStep(bool openAllCard) {
        Fx.StopImmediately(ref mCardShakeFx);

        CardListener.onClick = null;
        CardTweenActionType = CardTweenType.CARD_ROTATION_START;
        TweenPositionShake tShakeRotation = TweenPositionShake.Begin(gameObject, 2.0f, 10.0f);
        mCardShakeFx = Fx.CreateAndPlay("ETC_FX@Gacha_Turn_02", transform, FxUsage.UI);
        // When all cards are opened together, the white-out is skipped and the flip starts
        // straight after the shake.
        if (openAllCard) {
            tShakeRotation.SetOnFinishedAction(TweenRotationStep1);
        }
        else {
            tShakeRotation.SetOnFinishedAction(WhiteOutStep);
        }
    }

    private void WhiteOutStep() {
        Fx.StopImmediately(ref mCardShakeFx);

        StartCoroutine(Co_WaitForWhiteOut());
    }

    /// <summary>
    /// Waits for the white-out effect's full Duration before starting the flip.
    /// </summary>
    private System.Collections.IEnumerator Co_WaitForWhiteOut() {
        mWhiteOutFx = Fx.CreateAndPlay("ETC_FX@Gacha_Turn_01", transform, FxUsage.UI);

        yield return new WaitForSeconds(mWhiteOutFx.Duration);

        TweenRotationStep1();
    }

    /// <summary>
    /// First quarter turn, 0 to 90 degrees on Y. Stops the shake and back effects, then plays the
    /// open effect in front of the card panel and, for rows that have one, the frame effect behind
    /// it.
    /// </summary>
    private void TweenRotationStep1() {
        Fx.StopImmediately(ref mCardShakeFx);
        Fx.StopImmediately(ref mCardBackFx);

        CardListener.onClick = null;
        CardTweenActionType = CardTweenType.CARD_ROTATION_START;
        TweenRotation tRotation = UITweener.Begin<TweenRotation>(gameObject, RotationTweenTime);
        tRotation.from = new Vector3(0, 0, 0);
        tRotation.to = new Vector3(0, 90, 0);
        tRotation.delay = 0f;
        tRotation.method = UITweener.Method.EaseInOut;
        tRotation.SetOnFinishedAction(() => TweenRotationStep2());

        mCardOpenFx = Fx.CreateAndPlay(mEffectData.CardOpenFxName, transform, FxUsage.UI);
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(mCardPanel, mCardOpenFx.gameObject, false);

        if (!mEffectData.CardOpenBackgroundFxName.IsNullOrEmtpyOrZero()) {
            //액자 프레임 처리
            mCardOpenBackgroundFx = Fx.CreateAndPlay(mEffectData.CardOpenBackgroundFxName, transform, FxUsage.UI);
            UIAutoRenderQueue.SetAutoRenderQueuePanelBackward(mCardPanel, mCardOpenBackgroundFx.gameObject, false);
        }
    }

    /// <summary>
    /// Second quarter turn. The faces are swapped at 90 degrees, where the card is edge-on, before
    /// turning on to 180.
    /// </summary>
    public void TweenRotationStep2() {
        Open = true;
        FrontObj.SafeSetActive(true);
        BackObj.SafeSetActive(false);

        TweenRotation tRotation = UITweener.Begin<TweenRotation>(gameObject, RotationTweenTime);
        tRotation.from = new Vector3(0, 90, 0);
        tRotation.to = new Vector3(0, 180, 0);
        tRotation.delay = 0f;
        tRotation.method = UITweener.Method.EaseInOut;
        tRotation.SetOnFinishedAction(TweenRotationStep2End);
    }

    /// <summary>
    /// Sends CARD_ROTATION_END to the stage callback before the end action given to SetData.
    /// </summary>
    public void TweenRotationStep2End() {
        CardTweenActionType = CardTweenType.CARD_ROTATION_END;

        if (mReturnAction != null) {
            mReturnAction(this, CardTweenType.CARD_ROTATION_END);
        }

        if (mEndAction != null) {
            mEndAction(this);
        }
    }

    /// <summary>
    /// 연출 도중 카드 클릭시 
    /// </summary>
    public void OnClickCardOpen(GameObject obj) {
        if (mReturnCardOpenAction != null) {
            if (!mReturnCardOpenAction(this, CardTweenType.CARD_OPEN_READY)) {
                return;
            }
        }

        if (Open) {
            return;
        }

        CardOpen();
    }

    /// <summary>
    /// Rows with EnableShake go through the shake (and white-out unless opening all cards); the
    /// other rows start the flip at once.
    /// </summary>
    public void CardOpen(bool openAllCard = false) {
        if (Open) {
            return;
        }

        if (mEffectData.EnableShake == true) {
            ShakeStep(openAllCard);
        }
        else {
            TweenRotationStep1();
        }
    }

    /// <summary>
    /// Opens the card after one second through the click path, so the open callback can still
    /// cancel it and openAllCard stays false.
    /// </summary>
    public void CardForceOpen() {
        StartCoroutine(Co_ForceCardOpen());
    }

    private System.Collections.IEnumerator Co_ForceCardOpen() {
        yield return new WaitForSeconds(1f);
        OnClickCardOpen(null);
    }
}
