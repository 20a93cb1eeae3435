/*
 * Base for battle-zone result slots: subclasses implement Initialize, and SetBaseData copies the
 * player's current stage type, party spot and stage ids into the shared fields.
 */
using UnityEngine;

using SytaVia;

public abstract class UIBattleZoneResultBaseSlot : MonoBehaviour
{
    #region Attributes
    protected StageType mStageType = StageType.BATTLE_ZONE;
    protected int mSpotId;
    protected int mStageId;
    #endregion

    #region Local Methods
    public abstract void Initialize();

    public void SetBaseData()
    {
        mStageId = Player.Instance.CurrentPartyStageId;
        mSpotId = Player.Instance.CurrentPartySpotId;
        mStageType = Player.Instance.CurrentStageType;
    }
    #endregion
}
