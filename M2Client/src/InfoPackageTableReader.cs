/*
 * Downloads the package sale table and rebuilds TableDatas keyed by product Id, posting the
 * market, the stored sequence and the server group. Each row gets the same description fix,
 * function padding and player preparation as the other sale readers. The typed overload also
 * prunes expired package files when the table was empty beforehand, checks which packages can be
 * bought and flags the package shop indicator. It then refreshes two texture caches.
 */
using SimpleJSON;
using UnityEngine;
using SytaVia;
using System.Globalization;

public class InfoPackageTableReader : InfoSaleTableReader<SalePackageData>
{
	public InfoPackageTableReader(MonoBehaviour hostObj): base(hostObj)
	{
		mPostURL = "DataTable/GetSalePackage";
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
		SytaVia.SalePackageDataSequence dataSequence = new SytaVia.SalePackageDataSequence();
		SetSeverData(jsonObject, dataSequence.GetType(), dataSequence, cultureInfo);

		UpdateData(dataSequence);

		return (dataSequence.SalePackage != null);
	}
	
	public void UpdateData( SalePackageDataSequence dataSequence )
	{
		// Must be read before Clear. It is true only when the table held nothing going in, such as
		// on the first successful load, so pruning does not run on every refresh.
		bool removeExpiredData = TableDatas.Count == 0;

		TableDatas.Clear();
		if(dataSequence.SalePackage != null)
		{
			for(int i = 0 ; i < dataSequence.SalePackage.Count ; i++)
			{
				SalePackageData data = dataSequence.SalePackage[i];
				int key = data.Id;
				TableDatas[key] = data;
				
				//PatchConfig.GetDispalyString 같은 헬퍼 메서드는 호출하는 쪽에서 해당 시퀀스 테이블을 갱신하는 게 안전하므로
				//이쪽에 가능하면 만들지 말아 주세요
				TableDatas[key].StringDesc = data.StringDesc.Replace("\\n", "\n");

				CheckFunctionArray(data);
				
				if(Player.Instance != null)
				{
					Player.Instance.PrepareSaleDataFunction(data);
				}
			}

			if(Player.Instance != null)
			{
				// Pruning also needs rows in the new data, so an empty response never triggers it.
				if (removeExpiredData && TableDatas.Count > 0)
				{
					// Passes the freshly built table.
					Player.Instance.DeleteExpiredShopPackageFiles(TableDatas);
				}
			}

			// Runs once per refresh, after every row is stored and prepared, and only when the
			// list was present.
			Player.Instance.CheckPurchaseablePackageHash();
			// Queues an update of the package shop indicator, again only when the list was
			// present.
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PACKAGE_SHOP);
		}

		this.CurrentSequence = this.InfoSequence = dataSequence.Sequence;
		// Both package texture caches refresh after every parsed response, even with a null list.
		ResourceMgr.RefreshTextureCache(GUIHelper.WebTextureType.PackageShop);
		ResourceMgr.RefreshTextureCache(GUIHelper.WebTextureType.PackagePopup);
	}
}
