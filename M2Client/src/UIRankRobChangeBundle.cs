/*
 * Fills one ranking row with a player's info or a preset opponent's, its combat power, and its
 * rank. The row is highlighted when the ID matches the local player.
 */
using UnityEngine;
using SytaVia;

using M2Client;
using SimplePcData = M2Client.SimplePcData;

public class UIRankRobChangeBundle : MonoBehaviour
{
    public GameObject BackgroundMine;

    public GameObject MyRankRoot;
    public UILabel MyRankCount;

    public UILabel RankCount;

    public UIUserInfo UserInfo;

    public UIPoint CombatPowerPoint;

    public void SetData(SimplePcData data, int presetId, int rank, int combatPowerCorrectRank)
    {
        var isMyRank = false;
        int combatPower = 0;

        GameObjectExt.SafeSetActive(MyRankRoot, false);
        GameObjectExt.SafeSetActive(RankCount, false);

        if (data != null)
        {
            isMyRank = data.Id == Player.Instance.PcDbId;
            UserInfo.SetSimplePcData(data, false);
            combatPower = (int)data.CombatPower;
        }
        else
        {
            // With no player data, the row is built from the RANKROB preset: the PC entry's name
            // and power plus each NPC power, each varied by GetRankRobCombatPower.
            isMyRank = false;
            var preset = M2TableDB.RANKROB_Preset.GetDataByID(presetId);
            var monsterName = preset.PC;
            var familyName = M2Util.OutputString(preset.PC_STRING, StringType.NORMAL, true);
            UserInfo.SetMonsterData(monsterName, familyName);

            combatPower = GetRankRobCombatPower((int)preset.PC_POWER, combatPowerCorrectRank);

            for (int i = 0; i < preset.NPC.Length; i++)
            {
                combatPower += GetRankRobCombatPower((int)preset.NPC_POWER[i], combatPowerCorrectRank);
            }
        }

        CombatPowerPoint.SetPointValue(TexturePointType.COMBATPOWER, combatPower, false, false, false);

        GameObjectExt.SafeSetActive(BackgroundMine, isMyRank);
        SetRank(rank, isMyRank);
    }

    public int GetRankRobCombatPower(int combatPower, int rank)
    {
        // Varies the power by up to 5% using a LinearRandom seeded with the given rank. For
        // example, 1000 gives a rate of 50 and bounds of 950 and 1050.
        var rand = new LinearRandom(rank);
        int rate = (int)(combatPower * 0.05f);

        return rand.Next(combatPower - rate, combatPower + rate);
    }

    public void SetRank(int rank, bool myRank)
    {
        // Exactly one of the two rank labels is shown, chosen by whether the row is the local
        // player's.
        GameObjectExt.SafeSetActive(MyRankRoot, myRank);
        GameObjectExt.SafeSetActive(RankCount, !myRank);

        if (myRank)
        {
            GUIHelper.UpdateLabelByRank(MyRankCount, rank, true);
        }
        else
        {
            GUIHelper.UpdateLabelByRank(RankCount, rank, true);
        }
    }
} // UIRankRobChangeBundle
