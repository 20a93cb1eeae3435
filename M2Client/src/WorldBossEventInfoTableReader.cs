/*
 * Fetches the world boss event for the server group from DataTable/GetWorldBossEvent. It passes
 * the event's open date, close date, boss id and end random time to the player. A fixed type code
 * is posted with the group and last sequence. The reply is parsed into a WorldBossEventSequence,
 * and its sequence is stored whether or not an event arrived.
 */
using System.Globalization;
using UnityEngine;

public class WorldBossEventInfoTableReader : InfoTableReader<int, SytaVia.ICWorldBossEventInfo>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public WorldBossEventInfoTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetWorldBossEvent";
    }

    #endregion

    #region protected override methods

    protected override void InitPostData()
    {
        mPostdata["group"] = User.Instance.ServerName;
        mPostdata[SequenceString] = InfoSequence.ToString();
        mPostdata[TypeString] = 14.ToString();
    }

    /// <summary>
    /// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
    /// </summary>
    public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
    {
        CultureInfo dotNuberFormat = new CultureInfo("en-US");
        SytaVia.WorldBossEventSequence dataSequence = new SytaVia.WorldBossEventSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // Reports false for a reply with no event, though the sequence has already been updated.
        return (dataSequence.WorldBossEvent == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.WorldBossEventSequence dataSequence)
    {
        SytaVia.ICWorldBossEventInfo item = dataSequence.WorldBossEvent;

        if (item != null)
        {
            // Player.Instance is used without a null check here, so the player must exist when a
            // reply carries an event.
            Player.Instance.SetWorldBossEvent(item.OpenDate, item.CloseDate, item.WorldBossId, item.EndRandomTime);
        }

        CurrentSequence = InfoSequence = dataSequence.Sequence;
    }

    #endregion
}
