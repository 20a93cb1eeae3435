/*
 * Downloads the event open time table for type 5 and keeps the rows whose Division is 5, keyed by
 * their Key's key cast to int. Rows with Division 99 have their period start and end converted
 * from GMT to local time in place, but they are not added to TableDatas. Rows with any other
 * Division are ignored. UpdateData(JSONClass) maps the JSON by reflection into a
 * PVP3TimeDataSequence, and the typed overload then records the sequence.
 */
using SytaVia;
using SimpleJSON;
using UnityEngine;

public class PVP3TimeDataInfoTableReader : InfoTableReader<int, SytaVia.PVPTimeData>
{
	public PVP3TimeDataInfoTableReader(MonoBehaviour hostObj) : base(hostObj)
	{
		mPostURL = "DataTable/GetEventOpenTime";
	}
	
	protected override void InitPostData()
	{
		mPostdata["group"] = User.Instance.ServerName;
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
		// The type sent here, 5, is the same value as the Division kept below.
		mPostdata[InfoTableReaderBase.TypeString] = (5).ToString();
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		
		SytaVia.PVP3TimeDataSequence dataSequence = new SytaVia.PVP3TimeDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);
		UpdateData(dataSequence);
		
		// False when PVP3TimeList was missing, and Co_RequestTable then logs the raw text.
		return (dataSequence.PVP3TimeList != null);
	}
	
	public void UpdateData( PVP3TimeDataSequence dataSequence )
	{
		// Ids missing from the new data disappear.
		TableDatas.Clear();
		if(dataSequence.PVP3TimeList != null)
		{
			for(int i = 0 ; i < dataSequence.PVP3TimeList.Count ; i++)
			{
				SytaVia.PVPTimeData timeData = dataSequence.PVP3TimeList[i];
				
				//이벤트 날짜
				if(timeData.Division == 5)
				{
					// A later row with the same key replaces the earlier one.
					TableDatas[(int)timeData.Key.Key] = dataSequence.PVP3TimeList[i];
				}
				//기간 설정이라고 보면 돼
				else if(timeData.Division == 99)
				{
					// Both period bounds are converted in place on the row object.
					timeData.PeriodEnd = PatchConfig.ReverseGMTDateTimeToLocal(timeData.PeriodEnd);
					timeData.PeriodStart = PatchConfig.ReverseGMTDateTimeToLocal(timeData.PeriodStart);
				}
			}
		}
		
		// Recorded even when no rows arrived.
		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
	}
}
