/*
 * Downloads the cash sale table from the info server and rebuilds TableDatas keyed by product Id.
 * InitPostData sends the market, the stored sequence and the server group as query values.
 * UpdateData(JSONClass) maps the JSON by reflection into a SaleCashDataSequence and passes it to
 * the typed overload, which clears the table, fixes each description, pads its function arrays and
 * lets the player prepare it. The typed overload then records the new sequence.
 */
using SimpleJSON;
using UnityEngine;
using SytaVia;
using System.Globalization;

public class InfoCashTableReader : InfoSaleTableReader<SaleCashData>
{
	public InfoCashTableReader(MonoBehaviour hostObj): base(hostObj)
	{
		mPostURL = "DataTable/GetSaleCash";
	}
	
	protected override void InitPostData()
	{
		mPostdata["market"] = SDKBinderManager.Instance.MarketTypeString;
		// Sends the sequence recorded by the last UpdateData call.
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
		mPostdata["group"] = User.Instance.ServerName;
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{		
		// SetSeverData uses this culture only to parse DateTime fields in the yyyyMMddHHmm format.
		CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		SytaVia.SaleCashDataSequence dataSequence = new SytaVia.SaleCashDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);

		UpdateData(dataSequence);
		
		// False when SaleCash was absent or null in the JSON, and Co_RequestTable then logs the
		// raw text; the table has already been emptied and the sequence updated.
		return (dataSequence.SaleCash != null);
	}
	
	public void UpdateData( SaleCashDataSequence dataSequence )
	{
		// Clearing first drops ids missing from the new data, and a repeated Id keeps its last
		// row.
		TableDatas.Clear();
		if(dataSequence.SaleCash != null)
		{
			for(int i = 0 ; i < dataSequence.SaleCash.Count ; i++)
			{
				SaleCashData data = dataSequence.SaleCash[i];
				int key = data.Id;
				TableDatas[key] = data;
				
				//PatchConfig.GetDispalyString 같은 헬퍼 메서드는 호출하는 쪽에서 해당 시퀀스 테이블을 갱신하는 게 안전하므로
				//이쪽에 가능하면 만들지 말아 주세요
				TableDatas[key].StringDesc = data.StringDesc.Replace("\\n", "\n");

				CheckFunctionArray(data);
				
				// With no Player instance the row is still stored, but without this preparation.
				if(Player.Instance != null)
					Player.Instance.PrepareSaleDataFunction(data);
			}
		}
		
		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
	}
}
