/*
 * Fetches the prohibited word list for the server group from DataTable/GetProhibitedWordList and
 * installs it in the player's restricted-word table. The parsed ProhibitedWordSequence supplies a
 * name list and a message list, which are passed on together. Its sequence is then stored.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoProhibitedWordTableReader : InfoTableReader<object, object>
{
    #region Constructor, Initializer

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="hostObj">부모 Monobehavior</param>
    public InfoProhibitedWordTableReader(MonoBehaviour hostObj)
        : base(hostObj)
    {
        mPostURL = "DataTable/GetProhibitedWordList";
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
        SytaVia.ProhibitedWordSequence dataSequence = new SytaVia.ProhibitedWordSequence();
        SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

        UpdateData(dataSequence);

        // Only the name list decides the result; the message list is not checked.
        return (dataSequence.ProhibitedWordNameList == null) ? false : true;
    }

    #endregion

    #region public methods

    /// <summary>
    /// 데이터 갱신.
    /// </summary>
    /// <param name="dataSequence"></param>
    public void UpdateData(SytaVia.ProhibitedWordSequence dataSequence)
    {
        // Without a player the words are skipped, yet the sequence below still advances.
        if(Player.Instance != null)
        {
            // Only Player.Instance is checked, so either list may be null here and is passed on as
            // received.
            Player.Instance.SetRestrictWordTable(dataSequence.ProhibitedWordNameList, dataSequence.ProhibitedWordMessageList);
        }

        CurrentSequence = InfoSequence = dataSequence.Sequence;
    }

    #endregion
}
