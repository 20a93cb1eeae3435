/*
 * Downloads the coin sale table and rebuilds TableDatas keyed by product Id, posting the market,
 * the stored sequence and the server group. UpdateData(JSONClass) maps the JSON by reflection into
 * a SaleCoinDataSequence. The typed overload then clears the table, stores each row, fixes its
 * description, pads its function arrays, lets the player prepare it when a Player exists, and
 * records the new sequence.
 */
using SimpleJSON;
using UnityEngine;
using SytaVia;
using System.Globalization;

public class InfoCoinTableReader : InfoSaleTableReader<SaleCoinData>
{
	public InfoCoinTableReader(MonoBehaviour hostObj): base(hostObj)
	{
		mPostURL = "DataTable/GetSaleCoin";
	}
	
	protected override void InitPostData()
	{
		mPostdata["market"] = SDKBinderManager.Instance.MarketTypeString;
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
		mPostdata["group"] = User.Instance.ServerName;
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{		
		// SetSeverData uses this culture only to parse DateTime fields in the yyyyMMddHHmm format.
		CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		SytaVia.SaleCoinDataSequence dataSequence = new SytaVia.SaleCoinDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);

		UpdateData(dataSequence);
		
		// False when SaleCoin was absent, and Co_RequestTable then logs the raw text; by that
		// point the table is already empty.
		return (dataSequence.SaleCoin != null);
	}
	
	public void UpdateData( SaleCoinDataSequence dataSequence )
	{
		// Ids missing from the new data disappear, and a repeated Id keeps its last row.
		TableDatas.Clear();
		if(dataSequence.SaleCoin != null)
		{
			for(int i = 0 ; i < dataSequence.SaleCoin.Count ; i++)
			{
				SaleCoinData data = dataSequence.SaleCoin[i];
				int key = data.Id;
				TableDatas[key] = data;
				
				//PatchConfig.GetDispalyString 같은 헬퍼 메서드는 호출하는 쪽에서 해당 시퀀스 테이블을 갱신하는 게 안전하므로
				//이쪽에 가능하면 만들지 말아 주세요
				TableDatas[key].StringDesc = data.StringDesc.Replace("\\n", "\n");

				// Must follow the store above, because CheckFunctionArray reads the row back
				// through TableDatas.
				CheckFunctionArray(data);
				
				if(Player.Instance != null)
					Player.Instance.PrepareSaleDataFunction(data);
			}
		}
		
		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
	}
}
