/*
 * Fetches operation events for the server group from DataTable/GetOperationEvent and adds them to
 * the player rather than to TableDatas. After each reply the sequence is stored. The web texture
 * cache for operation event images is then refreshed, whether or not any events arrived.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoOperationEventTableReader : InfoTableReader<object, object>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoOperationEventTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetOperationEvent";
    }

    #endregion

    #region protected override methods

    protected override void InitPostData()
    {
        mPostdata["group"] = User.Instance.ServerName;
        mPostdata[SequenceString] = InfoSequence.ToString();
    }

    /// <summary>
    /// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
    /// </summary>
    public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
    {
        CultureInfo dotNuberFormat = new CultureInfo("en-US");
        SytaVia.OperationEventSequence dataSequence = new SytaVia.OperationEventSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // Reports false for an empty reply, though the sequence and texture refresh have already
        // happened.
        return (dataSequence.OperationEvent == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.OperationEventSequence dataSequence)
    {
        // Both the player singleton and the event list are checked, so a reply that arrives before
        // Player exists does not fail. Those events are simply not added.
        if(Player.Instance != null && dataSequence.OperationEvent != null )
        {
            Player.Instance.AddOperationEvent(dataSequence.OperationEvent);
        }
        // Stored before the texture refresh and regardless of the null checks above.
        CurrentSequence = InfoSequence = dataSequence.Sequence;

        // Global 이미지 Refresh.
        ResourceMgr.RefreshTextureCache(GUIHelper.WebTextureType.OperationEvent);

    }

    #endregion
}
