/*
 * Loads phone-number events from DataTable/GetPhoneNumberEvent into TableDatas, keyed by Id. The
 * reply becomes a PhoneNumberEventSequence, the table is cleared and refilled from its list, and
 * the reply's sequence is stored for the next request.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoPhoneNumberEventInfoReader : InfoTableReader<int, SytaVia.ICPhoneNumberEventInfo>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoPhoneNumberEventInfoReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetPhoneNumberEvent";
    }

    #endregion

    #region protected override methods

    /// <summary>
    /// Adds no fields of its own to the post data.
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
        SytaVia.PhoneNumberEventSequence dataSequence = new SytaVia.PhoneNumberEventSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // Returns false when the list is absent, after the table has already been emptied.
        return (dataSequence.PhoneNumberEvent == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.PhoneNumberEventSequence dataSequence)
    {
        // Clearing before refilling drops entries that are no longer in the reply.
        TableDatas.Clear();

        if (dataSequence.PhoneNumberEvent != null)
        {
            for (int i = 0; i < dataSequence.PhoneNumberEvent.Count; ++i)
            {
                // A later entry with the same Id replaces an earlier one.
                TableDatas[dataSequence.PhoneNumberEvent[i].Id] = dataSequence.PhoneNumberEvent[i];
            }
        }

        CurrentSequence = InfoSequence = dataSequence.Sequence;
    }

    #endregion
}
