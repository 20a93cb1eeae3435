/*
 * Shows a short banner naming which character used which skill. SetAlarm fills the class icon and
 * name through UpdateClassInfo and the skill name through UpdateSkillName, then activates the
 * object and restarts Co_SkillAlarm. The coroutine plays an effect, grows the banner vertically
 * while fading it in over 0.15 s, holds for 0.5 s, fades it out over 0.3 s and deactivates the
 * object. A null skill, or a character whose class data can't be found, leaves the banner
 * untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using UnityEngine;
using StagePcData = M2Client.StagePcData;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;

public class UIBattleSkillAlarm : MonoBehaviour
{
    public UIWidget RootWidget;
    public UISlot ClassIcon;

    public UILabel CharacterNameLabel;
    public UILabel SkillNameLabel;

    /// <summary>
    /// Fetched lazily on the first shown alarm. While it is null, the coroutine skips anchor
    /// switching.
    /// </summary>
    private AnchorsController mAnchor;
    //========================================================================
    public void SetAlarm(M2CombatCharacterBase character, SkillSlotInfo skillInfo)
    {
        if(null == skillInfo)
            return;

        // Every false return in UpdateClassInfo happens before any label is written, so a failed
        // lookup changes nothing on screen.
        bool isUpdated = UpdateClassInfo(character);

        if (false == isUpdated)
            return;

        UpdateSkillName(skillInfo);

        gameObject.SetActive(true);

        if (null == mAnchor)
        {
            mAnchor = gameObject.SafeGetComponent<AnchorsController>();
        }

        // Cancels any banner still animating, so a new alarm restarts the sequence and two
        // coroutines never write scale and alpha at the same time.
        StopAllCoroutines();
        StartCoroutine(Co_SkillAlarm());
    }

    //=========================================================================================
    private bool UpdateClassInfo(M2CombatCharacterBase character)
    {
        // Tutorial mode looks the character up in the tutorial table by TableId. Other modes use
        // ObjectKey. A type that no branch handles, such as Friend in tutorial mode, still returns
        // true and keeps the previous icon and name.
        if (LevelController.Instance.IsTutorialMode)
        {
            Tutorial_Character_Data targetData = M2TableDB.Tutorial_Character.GetDataByID(character.TableId);
            // An ID of 0 or below means no tutorial entry matched.
            if(0 >= targetData.ID)
                return false;

            if (M2ObjectType.Pc == character.Type)
            {
                ClassAttribute atcClass = GClassHelper.GetPcClassAttributeByFaction(Player.Instance.Faction);
                ClassIcon.SetClassByPcTutorialData(targetData, atcClass);

                // A Pc banner always shows the local player's name.
                CharacterNameLabel.text = Player.Instance.Name;
            }
            else if(M2ObjectType.Npc == character.Type)
            {
                ClassIcon.SetClassByNpcTutorialData(targetData);

                CharacterNameLabel.text = GClassHelper.GetNpcClassName(targetData.NPC_CLASS);
            }
        }
        else
        {
            if (M2ObjectType.Pc == character.Type)
            {
                PcClassData classData = Player.Instance.GetPcClassDataByClassId(character.ObjectKey.TableId);
                if (null == classData)
                    return false;

                CharacterNameLabel.text = Player.Instance.Name;
                ClassIcon.SetClassByClassData(classData);
            }
            else if (M2ObjectType.Npc == character.Type)
            {
                NpcClassData classData = Player.Instance.GetNpcClassData(character.ObjectKey.Id);
                if (null == classData)
                    return false;
                CharacterNameLabel.text = GClassHelper.GetNpcClassName( classData.ClassId );

                ClassIcon.SetClassByClassData(classData);
            }
            else if (M2ObjectType.Friend == character.Type)
            {
                StagePcData friendData = GBattleZoneHelper.FriendData;
                if (null == friendData)
                    return false;

                CharacterNameLabel.text = friendData.Name;
                // Only the first entry of the friend's class list is used for the icon.
                ClassIcon.SetClassByFriendData(friendData.PpcClassDataList[0]);
            }
        }

        return true;
    }

    //=========================================================================================
    private void UpdateSkillName(SkillSlotInfo slotInfo)
    {
        SkillNameLabel.text = slotInfo.SkillData.GetSkillName();
    }

    //=========================================================================================
    IEnumerator Co_SkillAlarm()
    {
        if (null != mAnchor)
        {
            // Anchors are updated every frame while the scale changes, then set back to OnEnable
            // once the scale is final.
            mAnchor.SetAnchors(UIRect.AnchorUpdate.OnUpdate);
        }

        Fx.CreateAndPlay("UI_EFFECT@SIGNATURE_SKILL_BG_01", transform.position, FxUsage.UI);

        float value;
        float duration = 0.15f;

        float time = duration;
        while (0 < time)
        {
            // time counts down from duration, so time / duration falls from 1 toward 0 and Lerp(1,
            // 0, ratio) rises from 0 toward 1. After 0.05 s the ratio is about 0.67 and value is
            // about 0.33.
            value = Mathf.Lerp(1.0f, 0.0f, time / duration);
            transform.localScale = new Vector3(1, value, 1);
            RootWidget.alpha = value;

            yield return null;

            time -= Time.deltaTime;
        }

        // The loop stops with value just short of 1, so scale and alpha are set to exactly 1 here.
        transform.localScale = Vector3.one;
        RootWidget.alpha = 1;

        if (null != mAnchor)
        {
            mAnchor.SetAnchors(UIRect.AnchorUpdate.OnEnable);
        }

        yield return new WaitForSeconds(0.5f);

        duration = 0.3f;

        time = duration;
        while (0 < time)
        {
            // Alpha falls linearly from 1 toward 0 over 0.3 s, and the object is then deactivated.
            RootWidget.alpha = time / duration;

            yield return null;

            time -= Time.deltaTime;
        }

        gameObject.SetActive(false);
    }
}
