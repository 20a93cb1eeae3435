/*
 * Serves as the base for the int-keyed sale table readers. CheckFunctionArray brings each stored
 * row's shop functions to a fixed shape. InitPostData here posts nothing, and each derived reader
 * overrides it.
 */
using SimpleJSON;
using UnityEngine;
using SytaVia;

public class InfoSaleTableReader<T> : InfoTableReader<int, T> where T : SaleDataBase
{
	public InfoSaleTableReader(MonoBehaviour hostObj) : base(hostObj)
	{
	}
	
	protected override void InitPostData()
	{
	}

	/// <summary>
	/// The row must already be in TableDatas, and its Function list must be non-null. Each non-null
	/// function gets new StrValue, Value and SubValue arrays of exactly ten slots, with up to ten
	/// old items copied and the rest left null or 0. For example, Value {3, 7} becomes {3, 7, 0, 0,
	/// 0, 0, 0, 0, 0, 0}, and any items past the tenth are dropped.
	/// </summary>
	protected void CheckFunctionArray(T data)
	{
		int id = data.Id;

		for (int i = 0; i < TableDatas[id].Function.Count; ++i)
		{
			ShopFunctionData func = TableDatas[id].Function[i];
			if (func == null)
			{
				// A null function is logged and left null, not replaced.
				Debug.LogErrorFormat("Sale Function[{0}] is null. ProductId : {1}", i, id);
				continue;
			}

			const int complexSize = 10;
			string[] strValue = new string[complexSize];
			int[] value = new int[complexSize];
			int[] subValue = new int[complexSize];

			for (int j = 0; j < strValue.Length; ++j)
			{
				if (func.StrValue != null && j < func.StrValue.Length)
					strValue[j] = func.StrValue[j];

				if (func.Value != null && j < func.Value.Length)
					value[j] = func.Value[j];

				if (func.SubValue != null && j < func.SubValue.Length)
					subValue[j] = func.SubValue[j];
			}

			func.StrValue = strValue;
			func.Value = value;
			func.SubValue = subValue;
		}
	}
}
