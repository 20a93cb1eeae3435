/*
 * Downloads the coin package sale table and rebuilds TableDatas keyed by product Id, posting the
 * market, the stored sequence and the server group. UpdateData(JSONClass) maps the JSON by
 * reflection into a SaleCoinPackageDataSequence and hands it to the typed overload. That overload
 * stores the rows of its SaleVipPackage list, fixes their descriptions and pads their function
 * arrays. Unlike the cash and coin readers, it never calls the player, and it ends by refreshing
 * the coin package shop texture cache.
 */
using SimpleJSON;
using UnityEngine;
using SytaVia;
using System.Globalization;

public class InfoCoinPackageTableReader : InfoSaleTableReader<SaleCoinPackageData>
{
	public InfoCoinPackageTableReader(MonoBehaviour hostObj): base(hostObj)
	{
		mPostURL = "DataTable/GetSaleCoinPackage";
	}
	
	protected override void InitPostData()
	{
		mPostdata["market"] = SDKBinderManager.Instance.MarketTypeString;
		mPostdata[InfoTableReaderBase.SequenceString] = this.InfoSequence.ToString();
		mPostdata["group"] = User.Instance.ServerName;
	}
	
	public override bool UpdateData(JSONClass jsonObject)
	{		
		CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
		SytaVia.SaleCoinPackageDataSequence dataSequence = new SytaVia.SaleCoinPackageDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);

		UpdateData(dataSequence);

		// Success depends on the SaleVipPackage list, the list this sequence type carries.
		return (dataSequence.SaleVipPackage != null);
	}
	
	public void UpdateData( SaleCoinPackageDataSequence dataSequence )
	{
		// Ids missing from the new data disappear, and a repeated Id keeps its last row.
		TableDatas.Clear();
		if(dataSequence.SaleVipPackage != null)
		{
			for(int i = 0 ; i < dataSequence.SaleVipPackage.Count ; i++)
			{
				SaleCoinPackageData data = dataSequence.SaleVipPackage[i];
				int key = data.Id;
				TableDatas[key] = data;
				
				//PatchConfig.GetDispalyString 같은 헬퍼 메서드는 호출하는 쪽에서 해당 시퀀스 테이블을 갱신하는 게 안전하므로
				//이쪽에 가능하면 만들지 말아 주세요
				TableDatas[key].StringDesc = data.StringDesc.Replace("\\n", "\n");

				// Runs after the row is stored, because CheckFunctionArray looks the row up in
				// TableDatas by Id.
				CheckFunctionArray(data);
			}
		}

		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
		// Runs after every parsed response, even when the list was null.
		ResourceMgr.RefreshTextureCache(GUIHelper.WebTextureType.CoinPackageShop);
	}	
}
