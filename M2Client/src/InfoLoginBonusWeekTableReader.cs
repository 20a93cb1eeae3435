/*
 * Downloads the weekly login bonus table and keeps its rows keyed by Id. The server group and the
 * stored sequence are posted as query values. UpdateData(JSONClass) maps the JSON by reflection
 * into a LoginBonusDataSequence and hands it to the typed overload. That overload replaces the
 * whole table with the rows as received and records the new sequence.
 */
using SytaVia;
using SimpleJSON;
using UnityEngine;

public class InfoLoginBonusWeekTableReader : InfoTableReader<int, SytaVia.LoginBonusWeekInfo>
{
	public InfoLoginBonusWeekTableReader(MonoBehaviour hostObj) : base(hostObj)
	{
		mPostURL = "DataTable/GetLoginBonus";
	}
	
	protected override void InitPostData()
	{
		mPostdata["group"] = User.Instance.ServerName;
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		
		SytaVia.LoginBonusDataSequence dataSequence = new SytaVia.LoginBonusDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);
		UpdateData(dataSequence);
		
		// False only when LoginBonusData was missing or null; Co_RequestTable then logs the raw
		// text.
		return (dataSequence.LoginBonusData != null);
	}
	
	public void UpdateData( LoginBonusDataSequence dataSequence )
	{
		// Ids missing from the new data disappear, and a repeated Id keeps its last row.
		TableDatas.Clear();
		if(dataSequence.LoginBonusData != null)
		{
			for(int i = 0 ; i < dataSequence.LoginBonusData.Count ; i++)
			{
				TableDatas[dataSequence.LoginBonusData[i].Id] = dataSequence.LoginBonusData[i];
			}
		}
		
		// Recorded even when no rows arrived, so the next request posts this sequence.
		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
	}
}
