/// <summary>
/// Shows both teams' battlefield points as labels and gauges that fill toward the stage's win
/// point. ResetTeamPoint must run first: it loads the win point, sets the faction marks and zeroes
/// both scores. The two update methods mirror each other and each compares against the other's
/// stored score, so bolding and the lead effect depend on both scores being current.
/// UpdateLabelSize is separate and resizes the labels only when called after the scores change.
/// </summary>
public class UIBattleFieldPointBoard : UnityEngine.MonoBehaviour
{
    public UILabel MyTeamPointLabel;
    public UILabel MyTeamPointEffect;
    public UISprite MyTeamPointGauge;
    public UISprite MyTeamFaction;

    public UILabel EnemyTeamPointLabel;
    public UILabel EnemyTeamPointEffect;
    public UISprite EnemyTeamPointGauge;
    public UISprite EnemyTeamFaction;

    private int mLastMyTeamPoint;
    private int mLastEnemyTeamPoint;
    /// <summary>
    /// Divisor for both gauges; ResetTeamPoint keeps it at 1 or more so the fill never divides by
    /// zero.
    /// </summary>
    private int mCurrentStageWinPoint;

    public void ResetTeamPoint(int stageTableId)
    {
        // A stage id of 0 or less, or a table win point of 0 or less, falls back to 1. Example:
        // with WIN_POINT 500, a score of 250 fills the gauge to 0.5.
        if (stageTableId > 0)
        {
            var stageData = M2TableDB.Stage.GetDataByID(stageTableId);
            var bfStageData = M2TableDB.Battle_Field_Stage.GetDataBySTAGE_NAME(stageData.NAME);
            mCurrentStageWinPoint = (int)bfStageData.WIN_POINT;
        }
        else
        {
            mCurrentStageWinPoint = 1;
        }

        if (mCurrentStageWinPoint <= 0)
        {
            mCurrentStageWinPoint = 1;
        }

        // Any faction other than CELESTIAL gives the own team the demonic mark.
        if (Player.Instance.Faction == SytaVia.Faction.CELESTIAL)
        {
            MyTeamFaction.spriteName = "IMG_CONQUEST_MARK_CELESTIAL_001";
            EnemyTeamFaction.spriteName = "IMG_CONQUEST_MARK_DEMONIC_001";
        }
        else
        {
            MyTeamFaction.spriteName = "IMG_CONQUEST_MARK_DEMONIC_001";
            EnemyTeamFaction.spriteName = "IMG_CONQUEST_MARK_CELESTIAL_001";
        }

        // Updating with effects off stores zero for both teams, hides both effect labels and
        // empties both gauges.
        UpdateMyTeamPoint(0, false);
        UpdateEnemyTeamPoint(0, false);
        UpdateLabelSize();
    }

    public void UpdateLabelSize()
    {
        // The leading team gets size 28 and the other 22; a tie sets both to 22.
        if (mLastMyTeamPoint > mLastEnemyTeamPoint)
        {
            MyTeamPointLabel.fontSize = 28;
            EnemyTeamPointLabel.fontSize = 22;
        }
        else if (mLastEnemyTeamPoint > mLastMyTeamPoint)
        {
            MyTeamPointLabel.fontSize = 22;
            EnemyTeamPointLabel.fontSize = 28;
        }
        else
        {
            MyTeamPointLabel.fontSize = 22;
            EnemyTeamPointLabel.fontSize = 22;
        }
    }

    public void UpdateMyTeamPoint(int point, bool showEffect)
    {
        // The previous score is kept to compute the change and to detect the update where this
        // team takes the lead.
        int lastTeamPoint = mLastMyTeamPoint;
        int diff = point - lastTeamPoint;
        mLastMyTeamPoint = point;

        string format = string.Empty;
        // Compared with the enemy's stored score, so the label is bold only while this team is
        // strictly ahead.
        if (mLastMyTeamPoint > mLastEnemyTeamPoint)
        {
            format = "[b]{0}[/b]";
        }
        else
        {
            format = "{0}";
        }

        if (showEffect == true)
        {
            GUIHelper.UpdateValueByEffectFromCurrent(MyTeamPointLabel, mLastMyTeamPoint, true, 0.5f, 0, format);

            // With no change the method returns here, skipping the effect label and the gauge
            // update.
            if (diff == 0)
            {
                return;
            }

            MyTeamPointEffect.gameObject.SetActive(true);
            GUIHelper.UpdateLabelByNumberFormat(MyTeamPointEffect, mLastMyTeamPoint);
            UITweenReset.Reset(MyTeamPointEffect.gameObject);

            // The effect plays only on the update that takes this team from at or below the enemy
            // to above it. Example: 10 against 12 moving to 13 plays it, while 13 moving to 15
            // plays nothing.
            if (lastTeamPoint <= mLastEnemyTeamPoint && mLastMyTeamPoint > mLastEnemyTeamPoint)
            {
                Fx fx = Fx.CreateAndPlay("UI_EFFECT@BattleField_Point_blue", MyTeamPointLabel.transform, FxUsage.UI);
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(MyTeamPointLabel, fx.gameObject);
            }

        }
        else
        {
            GUIHelper.UpdateLabelByNumberFormat(MyTeamPointLabel, mLastMyTeamPoint);
            MyTeamPointEffect.gameObject.SetActive(false);
        }

        // The fill is the score over the win point and is not clamped here, so a score past the
        // win point gives a ratio above 1.
        MyTeamPointGauge.fillAmount = (float)point / (float)mCurrentStageWinPoint;
    }

    public void UpdateEnemyTeamPoint(int point, bool showEffect)
    {
        // Mirrors UpdateMyTeamPoint with the teams swapped; the red effect marks the enemy taking
        // the lead.
        int lastTeamPoint = mLastEnemyTeamPoint;
        int diff = point - lastTeamPoint;
        mLastEnemyTeamPoint = point;

        string format = string.Empty;
        if (mLastEnemyTeamPoint > mLastMyTeamPoint)
        {
            format = "[b]{0}[/b]";
        }
        else
        {
            format = "{0}";
        }

        if (showEffect == true)
        {
            GUIHelper.UpdateValueByEffectFromCurrent(EnemyTeamPointLabel, mLastEnemyTeamPoint, true, 0.5f, 0, format);

            if (diff == 0)
            {
                return;
            }

            EnemyTeamPointEffect.gameObject.SetActive(true);
            GUIHelper.UpdateLabelByNumberFormat(EnemyTeamPointEffect, mLastEnemyTeamPoint);
            UITweenReset.Reset(EnemyTeamPointEffect.gameObject);

            if (lastTeamPoint <= mLastMyTeamPoint && mLastEnemyTeamPoint > mLastMyTeamPoint)
            {
                Fx fx = Fx.CreateAndPlay("UI_EFFECT@BattleField_Point_red", EnemyTeamPointLabel.transform, FxUsage.UI);
                UIAutoRenderQueue.SetAutoRenderQueuePanelForward(EnemyTeamPointLabel, fx.gameObject);
            }
        }
        else
        {
            GUIHelper.UpdateLabelByNumberFormat(EnemyTeamPointLabel, mLastEnemyTeamPoint);
            EnemyTeamPointEffect.gameObject.SetActive(false);
        }

        EnemyTeamPointGauge.fillAmount = (float)point / (float)mCurrentStageWinPoint;
    }
}
