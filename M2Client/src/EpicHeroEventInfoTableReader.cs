/*
 * Fetches the epic hero event from DataTable/GetEpicHeroEvent and hands it to the player.
 * InitPostData supplies the server group, the last stored sequence and a fixed type code.
 * UpdateData(JSONClass) fills an EpicHeroEventSequence from the reply and passes it to
 * UpdateData(EpicHeroEventSequence). That method pushes the single event into Player.Instance and
 * records the reply's sequence as both CurrentSequence and InfoSequence.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class EpicHeroEventInfoTableReader : InfoTableReader<int, SytaVia.ICEpicHeroEventInfo>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public EpicHeroEventInfoTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetEpicHeroEvent";
    }

    #endregion

    #region protected override methods

    protected override void InitPostData()
    {
        mPostdata["group"] = User.Instance.ServerName;
        // The sequence sent here is the one stored from the previous reply by
        // UpdateData(EpicHeroEventSequence).
        mPostdata[SequenceString] = InfoSequence.ToString();
        mPostdata[TypeString] = 24.ToString();
    }

    /// <summary>
    /// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
    /// </summary>
    public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
    {
        CultureInfo dotNuberFormat = new CultureInfo("en-US");
        SytaVia.EpicHeroEventSequence dataSequence = new SytaVia.EpicHeroEventSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // The sequence is stored before this check, so a reply without an event still advances
        // InfoSequence but reports false.
        return (dataSequence.EpicHeroEvent == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.EpicHeroEventSequence dataSequence)
    {
        SytaVia.ICEpicHeroEventInfo item = dataSequence.EpicHeroEvent;

        if (item != null)
        {
            Player.Instance.SetEpicHeroEvent(item);
        }

        CurrentSequence = InfoSequence = dataSequence.Sequence;
    }

    #endregion
}
