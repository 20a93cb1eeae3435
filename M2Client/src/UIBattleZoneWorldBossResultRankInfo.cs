/*
 * Fills the world-boss result rank panel with personal damage and rank, guild rank, and the
 * celestial/demonic damage split with its slider and effect. It also picks a grade icon from the
 * boss's reward grades by total damage. The effect created in Initialize is stopped in OnDisable.
 */
using UnityEngine;
using SytaVia;

public class UIBattleZoneWorldBossResultRankInfo : UIBattleZoneResultBaseSlot
{
    public GameObject DamageRoot;
    public UILabel DamageCount;

    public GameObject RankRoot;
    public UILabel RankCount;

    public GameObject GuildRankRoot;
    public UILabel GuildRankCount;

    public UILabel FactionDescCelestialPercent;
    public UILabel FactionDescDemonicPercent;
    public UISlider FactionDamageSlider;

    public UIWidget FactionDamagePercentIcon;
    public Fx FactionDamagePercentIconFx;

    public UISprite PointRankSprite;

    private void OnDisable()
    {
        Fx.StopImmediately(ref FactionDamagePercentIconFx);
    }

    public override void Initialize()
    {
        DamageCount.text = GUIHelper.GetLabelByNumberFormat(GBattleZoneHelper.WorldBossIndivisualTotalDamage);

        // With no positive personal damage, the rank shows the no-rank text instead of a number.
        if (0 >= GBattleZoneHelper.WorldBossIndivisualTotalDamage)
        {
            RankCount.text = M2Util.OutputString(M2StrID.WORLD_BOSS_RESULT_NO_RANK);
        }
        else
        {
            RankCount.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_RANK_DESC,
                            GUIHelper.GetLabelByNumberFormat(GBattleZoneHelper.WorldBossIndivisualRank));
        }

        // The guild row is hidden unless the guild rank is positive, but its label is filled
        // either way.
        GuildRankRoot.SafeSetActive(GBattleZoneHelper.WorldBossGuildRank > 0);
        GuildRankCount.text = M2Util.OutputStringFormat(M2StrID.BATTLE_ZONE_RESULT_RANK_INFO_GUILD_RANK_DESC, GUIHelper.GetLabelByNumberFormat(GBattleZoneHelper.WorldBossGuildRank));

        long totalWorldBossDamage = GBattleZoneHelper.WorldBossCelDamage + GBattleZoneHelper.WorldBossDemDamage;
        float celPercent = 0.0f;
        float demPercent = 0.0f;

        // The player helper computes both percentages from the combined and per-faction damage.
        Player.Instance.GetWorldBossDamagePercent(totalWorldBossDamage, GBattleZoneHelper.WorldBossCelDamage, GBattleZoneHelper.WorldBossDemDamage, ref celPercent, ref demPercent);
        FactionDescCelestialPercent.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_FACTION_DESC_1, celPercent);
        FactionDescDemonicPercent.text = M2Util.OutputStringFormat(M2StrID.WORLD_MAP_WORLD_BOSS_INFO_FACTION_DESC_2, demPercent);

        // The percent becomes a 0..1 slider value, e.g. 62.5 gives 0.625.
        FactionDamageSlider.value = celPercent * 0.01f;

        FactionDamagePercentIconFx = Fx.CreateAndPlay("UI_EFFECT@GAUGE_POINT_01", FactionDamagePercentIcon.transform, FxUsage.UI);
        UIAutoRenderQueue.SetAutoRenderQueuePanelForward(FactionDamagePercentIcon, FactionDamagePercentIconFx.gameObject);

        // Cleared first so no icon shows if no grade applies.
        PointRankSprite.spriteName = string.Empty;
        World_Boss_Data bossData = M2TableDB.World_Boss.GetDataByID(Player.Instance.WorldBossTableId);
        if (null != bossData)
        {
            // Grades are scanned from last to first, skipping rows missing from the grade table.
            // The first grade whose point threshold the total damage reaches sets the icon.
            for (int i = bossData.GRADE_.Length - 1; 0 <= i; --i)
            {
                World_Boss_Reward_Grade_Data gradeData = M2TableDB.World_Boss_Reward_Grade.GetDataByGRADE(bossData.GRADE_[i]);
                if (null == gradeData)
                {
                    continue;
                }

                if (GBattleZoneHelper.WorldBossTotalDamage >= (int)gradeData.GRADE_POINT)
                {
                    PointRankSprite.spriteName = gradeData.RANK_ICON;
                    break;
                }
            }
        }
    }
}
