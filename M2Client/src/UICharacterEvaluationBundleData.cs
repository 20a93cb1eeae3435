/*
 * Fills one row of an NPC evaluation list (poster, date, recommend count, comment and best mark)
 * and lets the player recommend someone else's comment. The owner sets PageNumber,
 * IsRecommendOrder, BundleCountPerPage and NpcTableId before filling the row through one of the
 * two SetEvaluationData methods. A recommend click maps the row's list position to a comment,
 * refuses the player's own comment and a repeat recommend, and sends a request. A successful
 * answer marks the recommend as used and raises the count shown.
 */
using UnityEngine;
using System;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using M2Network;

public class UICharacterEvaluationBundleData : MonoBehaviour {

	public UILabel PosterName;
	public UILabel PostingDate;
	public UILabel RecommendCount;
	public UILabel EvaluationComment;
	public GameObject BestIcon;
	public UIEventListener RecommendListener;
	public int Index;

	[System.NonSerialized] public int PageNumber;
	[System.NonSerialized] public bool IsRecommendOrder;
	[System.NonSerialized] public int BundleCountPerPage;
	// 외부에서 SetEvaluationData 메소드 호출 전에 필수적으로 세팅해주어야 하는 정보
	[System.NonSerialized] public int NpcTableId;

	/// <summary>
	/// The comment picked by the last recommend click; the answer handler increments this same
	/// object, so it has to remain the target until the reply arrives.
	/// </summary>
	UserNpcCommentInfo TempNpcCommentInfo;
	bool isMyComment = false;

	void Awake()
	{
		RecommendListener.onClick = OnClickRecommend;
	}
	
	public void SetPosterName(string posterName)
	{
		PosterName.text = posterName;
	}

	public void SetPostingDate(DateTime postingDate)
	{
		// Prints year.month.day. with a trailing dot and no zero padding, so a day of 5 prints as
		// 5, not 05.
		PostingDate.text = string.Format("{0}.{1}.{2}.", postingDate.Year, postingDate.Month, postingDate.Day);
	}

	public void SetRecommendCount(int recommendCount)
	{
		// N0 adds group separators and drops decimals, e.g. 12345 becomes 12,345 under a culture
		// that uses commas.
		RecommendCount.text = string.Format("{0:N0}", recommendCount);
	}

	public void SetEvaluationComment(string evaluationComment)
	{
		EvaluationComment.text = evaluationComment;
	}

	public int GetRealIndexOfList()
	{
		// Index is the row's position within its page and PageNumber starts at 1: with Index 2, 10
		// rows per page and page 3, this gives 2 + 10 × 2 = 22.
		return (Index + BundleCountPerPage * (PageNumber - 1));
	}

	public void OnClickRecommend(GameObject obj)
	{
		NpcIllustrateData illustrateData = Player.Instance.GetNpcIllustrateData(NpcTableId);

		if (illustrateData == null)
		{
			return;
		}

		// 내 평가인 경우
		if (isMyComment == true)
		{
			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_ERROR_EVALUATION_RECOMMEND_MINE, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		int realIndex = GetRealIndexOfList();
		// IsRecommendOrder picks which ordering of the comment list the real index refers to.
		TempNpcCommentInfo = illustrateData.GetUserCommentInfoFromCommentList(realIndex, IsRecommendOrder);

		if (TempNpcCommentInfo == null)
		{
			return;
		}

		// 내 pc id와 같다면, 추천 패킷 보내지지 않음
		if (TempNpcCommentInfo.PcId == Player.Instance.PcDbId)
		{
			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_ERROR_EVALUATION_RECOMMEND_MINE, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		// 이미 평가 추천 기능을 사용한 상태라면, 추천 패킷 보내지지 않음 
		if (illustrateData.IsAccessed(IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND))
		{
			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_ERROR_ALREADY_EVALUATION_RECOMMEND, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		CGRecomandIllustratedNpcCommentReqPacket packet = new CGRecomandIllustratedNpcCommentReqPacket();

		packet.NpcTableId = NpcTableId;
		packet.PcId = TempNpcCommentInfo.PcId;

		GGameServer.Instance.Send(packet, HandlePacket, null);
	}

	// 본인이 등록한 평가
	public void SetEvaluationDataFromMyCommentInfo(BaseNpcCommentInfo commentInfo, bool isBest = false)
	{
		isMyComment = true;

		SetPosterName(Player.Instance.Name);
		SetPostingDate(commentInfo.IssueUtcTime);
		SetRecommendCount(commentInfo.RecomendCount);
		SetEvaluationComment(commentInfo.Comment);
		BestIcon.SetActive(isBest);
	}


	// 타인이 등록한 평가
	public void SetEvaluationDataFromCommentInfo(UserNpcCommentInfo commentInfo, bool isBest = false)
	{
		isMyComment = false;

		SetPosterName(commentInfo.Name);
		SetPostingDate(commentInfo.IssueUtcTime);
		SetRecommendCount(commentInfo.RecomendCount);
		SetEvaluationComment(commentInfo.Comment);
		BestIcon.SetActive(isBest);
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		var cggAns = (recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket);

		// A reply can bundle several results; only recommend answers are handled and the rest are
		// ignored.
		for (int i = 0; i < cggAns.ResultList.Count; ++i)
		{
			PacketBase packet = cggAns.ResultList[i];

			switch (packet.PacketId)
			{
				case (int) CGPacketId.GC_RecomandIllustratedNpcCommentAnsPacketId:
					RecomandIllustratedNpcCommentAnsPacketHandler(packet);
					break;
				default:
					break;
			}
		}
	}

	private void RecomandIllustratedNpcCommentAnsPacketHandler(PacketBase recvedPacket)
	{
		var packet = recvedPacket as M2Share.Packet.CGPacket.GCRecomandIllustratedNpcCommentAnsPacket;

		// A non-success error code leaves the mask and the count unchanged and shows no message.
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			NpcIllustrateData illustrateData = Player.Instance.GetNpcIllustrateData(packet.NpcTableId);
			if (illustrateData == null || TempNpcCommentInfo == null)
			{
				return;
			}

			illustrateData.SetAccessMask(IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND);

			TempNpcCommentInfo.RecomendCount++;

			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_RECOMMEND_COMPLETE, DialogButtonType.ONE_BUTTON).Show();
			SetRecommendCount(TempNpcCommentInfo.RecomendCount);
		}
	}
}
