/*
 * Downloads the connection-time bonus table and keeps its rows keyed by Id. Only the server group
 * and the stored sequence are posted, with no market. UpdateData(JSONClass) maps the JSON by
 * reflection into a ConnecitonTimeDataSequence. The typed overload stores each row as it came,
 * with no further processing, and records the sequence.
 */
using SytaVia;
using SimpleJSON;
using UnityEngine;

public class InfoConnectionTimeBonusInfoTableReader : InfoTableReader<int, SytaVia.ConnectionTimeBonusInfo>
{
	public InfoConnectionTimeBonusInfoTableReader(MonoBehaviour hostObj) : base(hostObj)
	{
		mPostURL = "DataTable/GetConnectionTimeBonus";
	}
	
	protected override void InitPostData()
	{
		mPostdata["group"] = User.Instance.ServerName;
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		
		SytaVia.ConnecitonTimeDataSequence dataSequence = new SytaVia.ConnecitonTimeDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);
		// The typed overload runs even when the list is missing, so the table is emptied before
		// the false result is logged.
		UpdateData(dataSequence);
		
		return (dataSequence.ConnectionTimeData != null);
	}
	
	public void UpdateData( ConnecitonTimeDataSequence dataSequence )
	{
		// Ids missing from the new data disappear, and a repeated Id keeps its last row.
		TableDatas.Clear();
		if(dataSequence.ConnectionTimeData != null)
		{
			for(int i = 0 ; i < dataSequence.ConnectionTimeData.Count ; i++)
			{
				TableDatas[dataSequence.ConnectionTimeData[i].Id] = dataSequence.ConnectionTimeData[i];
			}
		}
		
		// The sequence is recorded even when the list was null.
		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
	}
}
