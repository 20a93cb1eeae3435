/*
 * Loads raid open-time entries from DataTable/GetEventOpenTime into TableDatas, keyed by each
 * entry's Key.Key cast to int. InitPostData sends the server group, the last sequence and a fixed
 * type code. The reply becomes a RaidTimeDataSequence, the table is rebuilt from its list, and the
 * sequence is stored.
 */
using System.Globalization;
using UnityEngine;

public class RaidTimeDataInfoTableReader : InfoTableReader<int, SytaVia.RaidTimeData>
{
	#region Constructor, Initializer

	/// <summary>
	/// 생성자
	/// </summary>
	/// <param name="hostObj">부모 Monobehavior</param>
	public RaidTimeDataInfoTableReader(MonoBehaviour hostObj)
		: base(hostObj)
	{
		mPostURL = "DataTable/GetEventOpenTime";
	}

	#endregion

	#region protected override methods

	protected override void InitPostData()
	{
		mPostdata["group"] = User.Instance.ServerName;
		mPostdata[SequenceString] = InfoSequence.ToString();
		mPostdata[TypeString] = 6.ToString();
	}

	/// <summary>
	/// 서버에서 데이터 정보를 받아 정보를 갱신해준다.
	/// </summary>
	public override bool UpdateData(SimpleJSON.JSONClass jsonObject)
	{
		CultureInfo dotNuberFormat = new CultureInfo("en-US");
		SytaVia.RaidTimeDataSequence dataSequence = new SytaVia.RaidTimeDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, dotNuberFormat);

		UpdateData(dataSequence);

		// False when no list came back, after the table has already been cleared and the sequence
		// stored.
		return (dataSequence.RaidTimeList == null) ? false : true;
	}

	#endregion

	#region public methods

	/// <summary>
	/// 데이터 갱신.
	/// </summary>
	/// <param name="dataSequence"></param>
	public void UpdateData(SytaVia.RaidTimeDataSequence dataSequence)
	{
		TableDatas.Clear();

		if (dataSequence.RaidTimeList != null)
		{
			for (int i = 0; i < dataSequence.RaidTimeList.Count; ++i)
			{
				SytaVia.RaidTimeData item = dataSequence.RaidTimeList[i];

				// Entries sharing the same key value overwrite earlier ones.
				TableDatas[(int)item.Key.Key] = dataSequence.RaidTimeList[i];
			}
		}
		CurrentSequence = InfoSequence = dataSequence.Sequence;
	}

	#endregion
}
