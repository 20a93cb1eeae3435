/*
 * Loads bingo events from DataTable/GetBingoEvent into TableDatas, keyed by event Id. The JSON
 * reply is converted into a BingoEventSequence, the table is rebuilt from its list, and the
 * reply's sequence is stored.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoBingoEventInfoReader : InfoTableReader<int, SytaVia.ICBingoEventInfo>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoBingoEventInfoReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetBingoEvent";
    }

    #endregion

    #region protected override methods

    /// <summary>
    /// Nothing is added here, so the request carries no group, market or sequence field from this
    /// reader.
    /// </summary>
    protected override void InitPostData()
    {
    }

    /// <summary>
    /// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
    /// </summary>
    public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
    {
        CultureInfo dotNuberFormat = new CultureInfo("en-US");
        SytaVia.BingoEventSequence dataSequence = new SytaVia.BingoEventSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // False when the list is missing, even though the table has already been cleared and the
        // sequence stored.
        return (dataSequence.BingoEvent == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.BingoEventSequence dataSequence)
    {
        // Clearing first makes the table mirror only the latest reply. A null list leaves it
        // empty.
        TableDatas.Clear();

        if (dataSequence.BingoEvent != null)
        {
            for (int i = 0; i < dataSequence.BingoEvent.Count; ++i)
            {
                // Indexer assignment means a repeated Id keeps the later entry. For example, two
                // events with Id 3 leave only the second.
                TableDatas[dataSequence.BingoEvent[i].Id] = dataSequence.BingoEvent[i];
            }
        }

        CurrentSequence = InfoSequence = dataSequence.Sequence;
    }

    #endregion
}
