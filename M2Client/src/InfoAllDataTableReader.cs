/*
 * Requests the combined notify data from DataTable/GetAllDataSequence and holds the parsed result
 * until a caller takes it. UpdateData(JSONClass) builds a fresh ICNotifySequenceData into mData
 * and reports whether all eleven sub-tables arrived. UpdateData(Action) later hands mData to its
 * callback exactly once and then drops it. IsLatestSequence is forced to true for this reader.
 */
using System;
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoAllDataTableReader : InfoTableReader<object, object>
{
    #region Private Variables

    /// <summary>
    /// 데이터
    /// </summary>
    private SytaVia.ICNotifySequenceData mData = null;

    #endregion

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoAllDataTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetAllDataSequence";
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
        mData = new SytaVia.ICNotifySequenceData();
        // mData is kept even when some fields come back null, so a later UpdateData(Action) still
        // delivers the partial data.
        SetSeverData(jsonObject, mData.GetType(), mData, dotNuberFormat);

        // True only when all eleven fields are non-null, so one missing table makes the whole
        // fetch report false.
        return (mData.CashData != null &&
                mData.CoinData != null &&
                mData.LobbyIconData != null &&
                mData.LoginBonusData != null &&
                mData.OperationEventData != null &&
                mData.PackageData != null &&
                mData.ConnectionTimeData != null &&
                mData.PVP1TimeData != null &&
                mData.PVP3TimeData != null &&
                mData.RaidTimeData != null &&
                mData.ProhibitedWordData != null);
    }

    #endregion

    #region public method

    /// <summary>
    /// 데이터 갱신 함수.
    /// </summary>
    /// <param name="func"></param>
    public void UpdateData(Action<SytaVia.ICNotifySequenceData> func)
    {
        // With no parsed reply waiting, or after it was already handed out, nothing is delivered.
        if (mData == null)
        {
            return;
        }

        if (func != null)
        {
            func(mData);
        }

        // Clearing afterwards makes a second call do nothing until another reply arrives. With a
        // null func the data is discarded without being delivered.
        mData = null;
    }

    #endregion
}
