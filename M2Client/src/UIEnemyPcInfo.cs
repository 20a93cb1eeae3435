/*
 * Shows an enemy character's attribute and role icons, name, HP gauge and distance, and fades or
 * slides the panel in and out by tween. UpdateCharacter refreshes it from a live character, while
 * CopyFormOtherPcInfo clones another panel. Each frame, Update keeps a looping targeting effect
 * only while the shown character is the player's current task target and is alive and active. Root
 * alpha is the visibility state that IsUsing and IsLive read, and a click queues an attack on a
 * live character.
 */
using M2;
using SytaVia;
using System.Text;
using UnityEngine;
using M2Client;

public class UIEnemyPcInfo : MonoBehaviour
{
    public UIWidget RootWidget;
    public UIClassAttributeRole AttributeRole;
    public UISlider HpSlider;
    public UILabel NameLabel;
    public TweenAlpha TweenAlphaComponent;
    public TweenPosition TweenPositionComponent;
    public UIEventListener EventListener;
    public UILabel DistanceLabel;
    public GameObject GaugeBGFrame;

    private ClassRole mClassRole = ClassRole.NONE;
    private StageObjectKey mObjectKey;
    private ClassAttribute mAttribute;
    private GameObject mDistanceLabelObject;
    private int mDistance;
    private StringBuilder mSb = new StringBuilder();
    private Fx mTargetFx;

    void Awake()
    {
        EventListener.onClick = OnClickInfo;
        mDistanceLabelObject = DistanceLabel.gameObject;
        mDistanceLabelObject.SetActive(false);
    }

    void Update()
    {
        // Each of these exits stops the targeting effect, so it disappears as soon as the panel is
        // cleared, the target changes, or the character dies or is deactivated.
        if (mObjectKey == null)
        {
            Fx.StopImmediately(ref mTargetFx);
            return;
        }
        
        ICombatable target = TaskHelper.GetTaskTarget(M2.Player.Instance);
        if (target == null || mObjectKey != target.ObjectKey)
        {
            Fx.StopImmediately(ref mTargetFx);
            return;
        }

        M2CombatCharacterBase pcOld = LevelController.Instance.GetCharacterData(mObjectKey);
        if (pcOld == null || pcOld.IsDead || !pcOld.gameObject.activeSelf)
        {
            Fx.StopImmediately(ref mTargetFx);
            return;
        }

        // The effect is created once, looped, and given a render queue set forward relative to
        // RootWidget; later frames reuse it.
        if (mTargetFx == null)
        {
            mTargetFx = Fx.CreateAndPlay("UI_EFFECT@Targeting_2", AttributeRole.transform, FxUsage.UI);
            UIAutoRenderQueue.SetAutoRenderQueuePanelForward(RootWidget, mTargetFx.gameObject, false);
            mTargetFx.SetLoop(true);
        }
    }

    void OnDisable()
    {
        ResetPcInfo();
        Fx.StopImmediately(ref mTargetFx);
    }

    public void ResetPcInfo()
    {
        // Also clears the key, so Update and OnClickInfo do nothing until new data arrives, and
        // the zero alpha makes IsUsing false.
        mClassRole = ClassRole.NONE;
        mObjectKey = null;
        mAttribute = ClassAttribute.NONE;

        TweenAlphaComponent.ResetToBeginning();
        TweenPositionComponent.ResetToBeginning();
        TweenAlphaComponent.enabled = false;
        TweenPositionComponent.enabled = false;

        RootWidget.alpha = 0f;
        transform.localPosition = Vector3.zero;
    }

    public void CopyFormOtherPcInfo(UIEnemyPcInfo pcInfo)
    {
        UpdateAttribute(pcInfo.mAttribute);
        UpdateClassRole(pcInfo.mClassRole);

        // Copies the high-class gauge frame, name, colour and HP, but not the distance label.
        GaugeBGFrame.SetActive(GClassHelper.IsHighClassNpc(pcInfo.mObjectKey));

        mObjectKey = pcInfo.mObjectKey;
        NameLabel.text = pcInfo.NameLabel.text;
        HpSlider.value = pcInfo.HpSlider.value;
        NameLabel.color = pcInfo.NameLabel.color;
    }

    public void UpdateCharacter(M2CombatCharacterBase character)
    {
        UpdateAttribute(character.Attribute);
        UpdateClassRole(character.ClassRole);

        GaugeBGFrame.SetActive(GClassHelper.IsHighClassNpc(character.ObjectKey));

        // The name is only rewritten when the panel switches to a different character.
        if (character.ObjectKey != mObjectKey)
        {
            mObjectKey = character.ObjectKey;
            NameLabel.text = character.ObjectName;
        }

        if (character.IsDead || !character.gameObject.activeSelf)
        {
            HpSlider.value = 0f;
            NameLabel.color = Color.white;
            if (mDistanceLabelObject.activeSelf)
            {
                mDistanceLabelObject.SetActive(false);
            }
        }
        else
        {
            // HP is shown as a ratio: 250 of 1000 gives 0.25.
            HpSlider.value = (float)character.Stat.CUR_HP / (float)character.Stat.MAX_HP;
            NameLabel.color = Color.red;
            if (!mDistanceLabelObject.activeSelf)
            {
                mDistanceLabelObject.SetActive(true);
            }
            // Distance is truncated to whole units, and the label is rebuilt only when that number
            // changes, reusing one StringBuilder: 12.7 shows as 12M.
            int distance = (int)(character.Tm.position - M2.Player.Instance.Tm.position).magnitude;
            if (mDistance != distance)
            {
                mDistance = distance;
                mSb.Clear();
                mSb.Append(mDistance);
                mSb.Append('M');
                DistanceLabel.text = mSb.ToString();
            }
        }
    }

    public void SetDead()
    {
        HpSlider.value = 0f;
        NameLabel.color = Color.white;
        mDistanceLabelObject.SetActive(false);
    }

    private void UpdateAttribute(ClassAttribute attribute)
    {
        mAttribute = attribute;
        AttributeRole.SetAttribute(mAttribute);
    }

    private void UpdateClassRole(ClassRole classRole)
    {
        // The role is pushed only when it changes, while the attribute is set on every call.
        if (mClassRole != classRole)
        {
            mClassRole = classRole;
            AttributeRole.SetRole(mClassRole);
        }
    }

    public bool IsUsing()
    {
        // Any non-zero alpha counts as in use, while IsLive needs full opacity.
        return RootWidget.alpha >= float.Epsilon;
    }

    public bool IsLive()
    {
        return RootWidget.alpha >= 1.0f;
    }

    public bool IsRemoveable()
    {
        // HERO and FRIENDLY panels are the only ones reported as not removable.
        return mAttribute != ClassAttribute.HERO && mAttribute != ClassAttribute.FRIENDLY;
    }

    public StageObjectKey GetObjectKey()
    {
        return mObjectKey;
    }

    public void InsertUserInfoTween()
    {
        // Fading in always starts from zero alpha, while RemoveUserInfoTween fades from one to
        // zero.
        RootWidget.alpha = 0f;

        TweenAlphaComponent.from = 0f;
        TweenAlphaComponent.to = 1f;
        TweenAlphaComponent.ResetToBeginning();
        TweenAlphaComponent.PlayForward();
    }

    public void RemoveUserInfoTween()
    {
        TweenAlphaComponent.from = 1f;
        TweenAlphaComponent.to = 0f;
        TweenAlphaComponent.ResetToBeginning();
        TweenAlphaComponent.PlayForward();
    }

    public void MovePositionTween(Vector3 pos)
    {
        // Shows the panel fully at once and slides it from pos to the tween's configured end.
        RootWidget.alpha = 1f;

        TweenPositionComponent.from = pos;
        TweenPositionComponent.ResetToBeginning();
        TweenPositionComponent.PlayForward();
    }

    public void ResetPosition(GameObject parent)
    {
        transform.parent = parent.transform;
        transform.localPosition = Vector3.zero;
    }

    public void OnClickInfo(GameObject obj)
    {
        if (mObjectKey == null)
        {
            return;
        }

        M2CombatCharacterBase character = LevelController.Instance.GetCharacterData(mObjectKey);
        if (character == null || character.IsDead || !character.gameObject.activeSelf)
        {
            return;
        }

        // If auto play is off, a click turns it on before the attack task is queued, at ENEMY
        // level when GBattleZoneHelper.AutoPlay is set and at NORMAL otherwise.
        if (LevelController.Instance.AutoPlayLevel == AutoPlayLevel.NONE)
        {
            LevelController.Instance.SetAutoPlay(true);
            LevelController.Instance.AutoPlayLevel = GBattleZoneHelper.AutoPlay ? AutoPlayLevel.ENEMY : AutoPlayLevel.NORMAL;
        }
        
        M2.Player.Instance.TaskSystem.AddTask(new TaskAttackTarget(character), true);
    }
}
