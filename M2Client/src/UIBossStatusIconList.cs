/*
 * Mirrors a boss's active skill effects into a fixed array of status icons. SetBossCharacter
 * subscribes OnChangeStatusList, so every change to the effect list rebuilds the icons.
 * mStatusIndexList records, for each filled slot counted after mStageBuffCount, which effect-list
 * index it shows. Update uses those indices every frame to show a countdown on icons whose effect
 * is about to expire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBossStatusIconList : MonoBehaviour {
    public UIStatusIcon[] StatusIcon;

    private List<ApplyEffectSkillInfo> mSkillEffectList;
    private List<int> mStatusIndexList = new List<int>();
    private int mStageBuffCount;

    private void Update() {
        // Entries are only added while mSkillEffectList is non-null, so a non-empty index list
        // implies the effect list exists.
        for (int i = 0; i < mStatusIndexList.Count; ++i) {
            int index = mStatusIndexList[i];
            // Guards against the effect list having shrunk since the last rebuild.
            if (index < mSkillEffectList.Count) {
                ApplyEffectSkillInfo info = mSkillEffectList[index];
                if (info == null) {
                    continue;
                }

                float remaingTime = info.Duration - info.DurationTimer;
                // Countdown is pushed only once three or less remain of Duration minus
                // DurationTimer; earlier, the icon keeps the zero cooldown set in SetStatusIcon.
                if (remaingTime <= 3) {
                    StatusIcon[i + mStageBuffCount].UpdateCooltime(remaingTime, 0);
                }
            }
        }
    }

    public void SetBossCharacter(M2CombatCharacterBase character) {
        // Plain assignment replaces any earlier handler on that effect system, so only this list
        // receives its changes.
        character.SkillEffectSystem.OnChangeSkillEffectList = OnChangeStatusList;

        mStageBuffCount = 0;
        mSkillEffectList = null;

        // All slots are turned on here, and the rebuild below hides the ones left unused.
        for (int i = 0; i < StatusIcon.Length; ++i) {
            StatusIcon[i].gameObject.SetActive(true);
        }

        UpdateStatusIconList();
    }

    public void SetStatusIcon(int index, string name) {
        if (index < 0 || index >= StatusIcon.Length) {
            return;
        }

        StatusIcon[index].SetIcon(name);
        StatusIcon[index].UpdateCooltime(0, 0);
        StatusIcon[index].gameObject.SetActive(true);
    }

    public void OnChangeStatusList(List<ApplyEffectSkillInfo> effectList) {
        mSkillEffectList = effectList;
        UpdateStatusIconList();
    }

    private void UpdateStatusIconList() {
        mStatusIndexList.Clear();
        int index = mStageBuffCount;
        if (mSkillEffectList != null) {
            // Walks from the end so the last entries in the list claim the first slots, and stops
            // once every slot is used.
            for (int i = mSkillEffectList.Count - 1; i >= 0; --i) {
                ApplyEffectSkillInfo info = mSkillEffectList[i];
                // Effects with no positive duration are not shown.
                if (info.Duration <= 0) {
                    continue;
                }

                string type = null;
                switch (info.EffectCategory) {
                    case SytaVia.EffectCategory.Debuff:
                    case SytaVia.EffectCategory.Buff:
                        if (info.TargetStat != SytaVia.StatType.NONE) {
                            // Buffs and debuffs with a target stat use an icon named stat,
                            // underscore, effect type; all other effects fall back to the effect
                            // type alone.
                            type = string.Format("{0}_{1}", info.TargetStat, info.EffectType);
                        }
                        break;
                }

                if (type == null) {
                    type = info.EffectType.ToString();
                }

                SetStatusIcon(index, type);
                mStatusIndexList.Add(i);
                ++index;

                if (index >= StatusIcon.Length) {
                    break;
                }
            }
        }

        for (int i = index; i < StatusIcon.Length; ++i) {
            StatusIcon[i].gameObject.SetActive(false);
        }
    }
}
