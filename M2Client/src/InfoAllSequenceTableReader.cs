/*
 * Requests every table's sequence from DataTable/GetAllSequence and keeps the parsed
 * ICSequenceData until a caller consumes it. The reply is parsed into mData by
 * UpdateData(JSONClass). UpdateData(Action) then passes mData to the callback once and clears it.
 * IsLatestSequence always reports true for this reader.
 */
using System;
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoAllSequenceTableReader : InfoTableReader<object, object>
{
    #region Private Variables

    /// <summary>
    /// 데이터
    /// </summary>
    private SytaVia.ICSequenceData mData = null;

    #endregion

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoAllSequenceTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetAllSequence";
    }

    #region public property accessors

    public override bool IsLatestSequence
    {
        get
        {
            return true;
        }
    }

    #endregion

    #region protected override methods

    protected override void InitPostData()
    {
        mPostdata["group"] = User.Instance.ServerName;
        mPostdata["market"] = SDKBinderManager.Instance.MarketTypeString;
        mPostdata[SequenceString] = InfoSequence.ToString();
    }

    /// <summary>
    /// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
    /// </summary>
    public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
    {

        CultureInfo dotNuberFormat = new CultureInfo("en-US");
        mData = new SytaVia.ICSequenceData();
        SetSeverData(jsonObject, mData.GetType(), mData, dotNuberFormat);

        // Success is reported whatever the reply held, since no field of the parsed data is
        // checked.
        return true;
    }

    #endregion

    #region public method

    /// <summary>
    /// 데이터 갱신 함수.
    /// </summary>
    /// <param name="func"></param>
    public void UpdateData(Action<SytaVia.ICSequenceData> func)
    {
        // Returns early when no reply has been parsed since the last delivery.
        if (mData == null)
        {
            return;
        }

        if (func != null)
        {
            func(mData);
        }

        // After this, calls return early until the next reply sets mData again. A null func just
        // drops the data.
        mData = null;
    }

    #endregion
}
