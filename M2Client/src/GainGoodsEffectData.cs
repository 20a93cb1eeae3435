using System;
using SytaVia;
using UnityEngine;

public class GainGoodsEffectData
{
	// 필수
	public string TextureName;	// ex. "Icon_Gold_001"
	public Vector3 StartPos;	// 메시지가 뜨는 곳(보유 재화에서 상대 위치 찾아야 함)
	public Vector3 EndPos;		// 스카프(포탈), 화면 중앙(캐릭터 옆)
	public float Duration;		// 원하는 Duration("무조건 0 이상" 값 사용 , 현재는 획득 순서대로 나오게 설계되어 있음)
	public int Count;			// 보상 추가 되는 갯수

	// 옵션
	public bool IsScreenPoint;		// 화면 좌표 고려여부
	public Action EndAction;		// 아이콘 하나하나 끝날 때마다 해야할 Action (사운드 or 숫자출력 ...)
	public bool LastEndAction;		// 가장 마지막에 해야할 Action 구분이 필요한 경우는 EndAction 대신에 사용해야함.
	public Fx Fx;					// PixieFx로 이팩트가 필요한 경우 설정해줌(카메라 상단에 위치할 것)
	public float MultiPlyScale;		// 기본 1(배율 설정)

	public GainGoodsEffectData(string textureName, Vector3 startPos, Vector3 endPos, float duration, int count)
	{
		this.SetData(textureName, startPos, endPos, duration, count);
	}

	/// <summary>
	/// The icon comes from the first item table entry of the category.
	/// </summary>
	public GainGoodsEffectData(ItemCategory type, Vector3 startPos, Vector3 endPos, float duration, int count)
	{
		Item_Data firstData = GItemHelper.GetFirstItemTableDataByCategory(type);
		this.SetData(firstData.GetIconName(), startPos, endPos, duration, count);
	}

	#region internal methods

	/// <summary>
	/// The optional settings are reset here, so each chain setter only needs to override its one
	/// field.
	/// </summary>
	private void SetData(string textureName, Vector3 startPos, Vector3 endPos, float duration, int count)
	{
		this.TextureName = textureName;
		this.StartPos = startPos;
		this.EndPos = endPos;
		this.Duration = duration;
		this.Count = count;

		this.IsScreenPoint = false;
		this.EndAction = null;
		this.LastEndAction = false;	// 해당 코루틴 끝나면(아이템 획득이 끝나면) 한번 호출됨
		this.Fx = null;
		this.MultiPlyScale = 1f;
	}

	#endregion internal methods

	#region chain methods

	/// <summary>
	/// The setters return this, so calls can be chained after the constructor.
	/// </summary>
	public GainGoodsEffectData SetScreenPoint(bool isScreenPoint)
	{
		this.IsScreenPoint = isScreenPoint;
		return this;
	}

	public GainGoodsEffectData SetEndAction(Action action)
	{
		this.EndAction = action;
		return this;
	}

	public GainGoodsEffectData SetLastEndAction(bool isLast = true)
	{
		this.LastEndAction = isLast;
		return this;
	}

	public GainGoodsEffectData SetFx(Fx fx)
	{
		this.Fx = fx;
		return this;
	}

	public GainGoodsEffectData SetMultiplyScale(float multiply)
	{
		this.MultiPlyScale = multiply;
		return this;
	}

	#endregion chain methods
}
