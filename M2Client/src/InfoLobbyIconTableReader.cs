/*
 * Loads lobby icon entries for the current market from DataTable/GetLobbyIcon into TableDatas,
 * keyed by Name. After rebuilding the table it stores the reply's sequence for the next request.
 */
using System.Globalization;
using UnityEngine;
using SytaVia;


public class InfoLobbyIconTableReader : InfoTableReader<string, SytaVia.LobbyIconData>
{
	#region Constructor, Initializer

	public InfoLobbyIconTableReader(MonoBehaviour hostObj)
		: base(hostObj)
	{
		mPostURL = "DataTable/GetLobbyIcon";
	}

	#endregion

	#region protected override methods

	protected override void InitPostData()
	{
		// Only market and sequence are posted. Unlike most readers here, no server group is sent.
		mPostdata["market"] = SDKBinderManager.Instance.MarketTypeString;

		mPostdata[SequenceString] = InfoSequence.ToString();
	}

	/// <summary>
	/// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
	/// </summary>
	public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
	{
		CultureInfo dotNuberFormat = new CultureInfo("en-US");
		SytaVia.LobbyIconDataSequence dataSequence = new SytaVia.LobbyIconDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

		UpdateData(dataSequence);

		// The result depends on SalePackage alone, and the table is cleared even when that list is
		// null.
		return (dataSequence.SalePackage == null) ? false : true;
	}

	#endregion

	#region public methods

	/// <summary>
	/// 데이터 갱신.
	/// </summary>
	/// <param name="dataSequence"></param>
	public void UpdateData(SytaVia.LobbyIconDataSequence dataSequence)
	{
		TableDatas.Clear();

		if (dataSequence.SalePackage != null)
		{
			for (int i = 0; i < dataSequence.SalePackage.Count; ++i)
			{
				// Entries come from the SalePackage list, and a repeated Name overwrites the
				// earlier entry.
				TableDatas[dataSequence.SalePackage[i].Name] = dataSequence.SalePackage[i];
			}
		}

		CurrentSequence = InfoSequence = dataSequence.Sequence;
	}

	#endregion
}
