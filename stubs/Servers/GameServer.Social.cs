// Stand-in for the game's game server: the hand-written answers of the chat's public channel and
// of the collection book's comments, built from the request and the account: a public channel
// changed to one that the chat stand-in runs (another refused with their count); a comment on a
// hero written (the character's one on it, in place of the one before), the hero's comments read
// a page at a time (by their recommendations or the newest first; the character's own with the
// first page), and another player's comment recommended (once a hero).
using System;
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The comments of a hero that one page of the book's comment list holds.</summary>
        const int CommentPageSize = 20;

        /// <summary>
        /// The answers of a chat channel or a book comment request, the account changed; null for
        /// any other request.
        /// </summary>
        List<PacketBase> SocialAnswers(Account account, PacketBase packet)
        {
            if (packet is CGChangePublicChannelReqPacket)
            {
                // The channel asked for, if the chat stand-in runs it; the client's refusal names
                // the channels it runs (NEED_ENTER_A_LOBBY with their count).
                int channel = ((CGChangePublicChannelReqPacket)packet).Channel;
                var answer = new GCChangePublicChannelAnsPacket { MaxChannelCount = ChatServer.PublicChannels };
                if (channel < 1 || channel > ChatServer.PublicChannels)
                    answer.ErrorCode = ContentsErrorCode.NEED_ENTER_A_LOBBY;
                else
                    answer.Channel = (int)(account.PublicChannel = channel);
                return new List<PacketBase> { answer };
            }
            if (packet is CGWriteIllustratedNpcCommentReqPacket)
            {
                var request = (CGWriteIllustratedNpcCommentReqPacket)packet;
                var answer = new GCWriteIllustratedNpcCommentAnsPacket { NpcTableId = request.NpcTableId };
                if (string.IsNullOrEmpty(request.commnet) || DesignTables.Row("NPC_Class", "ID", request.NpcTableId) == null)
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                else
                {
                    account.IllustratedNpcCommentInfoList.RemoveAll(c => c.NpcTableId == request.NpcTableId && c.PcId == account.PcId);
                    account.IllustratedNpcCommentInfoList.Add(new IllustratedNpcCommentInfo { NpcTableId = request.NpcTableId, PcId = account.PcId, Name = account.Name, commnet = request.commnet, IssueUtcTime = DateTime.UtcNow });
                }
                return new List<PacketBase> { answer };
            }
            if (packet is CGLoadIllustratedNpcCommentPageReqPacket)
            {
                // A page (from 0) of the hero's comments, the most recommended or the newest first.
                var request = (CGLoadIllustratedNpcCommentPageReqPacket)packet;
                var comments = account.IllustratedNpcCommentInfoList.Where(c => c.NpcTableId == request.NpcTableId);
                comments = request.IsRecomandOrder ? comments.OrderByDescending(c => c.RecomendCount).ThenByDescending(c => c.IssueUtcTime) : comments.OrderByDescending(c => c.IssueUtcTime);
                var results = new List<PacketBase> { new GCLoadIllustratedNpcCommentPageAnsPacket { IllustratedNpcCommentInfoList = comments.Skip(request.Page * CommentPageSize).Take(CommentPageSize).ToList() } };
                var mine = account.IllustratedNpcCommentInfoList.FirstOrDefault(c => c.NpcTableId == request.NpcTableId && c.PcId == account.PcId);
                if (request.Page == 0 && mine != null)
                    results.Insert(0, new GCLoadIllustratedNpcMyCommentNotiPacket { IllustratedNpcCommentInfo = mine });
                return results;
            }
            if (packet is CGRecomandIllustratedNpcCommentReqPacket)
            {
                // Another player's comment recommended, once a hero (its access mark kept).
                var request = (CGRecomandIllustratedNpcCommentReqPacket)packet;
                var answer = new GCRecomandIllustratedNpcCommentAnsPacket { NpcTableId = request.NpcTableId };
                var comment = account.IllustratedNpcCommentInfoList.FirstOrDefault(c => c.NpcTableId == request.NpcTableId && c.PcId == request.PcId);
                var access = account.IllustratedNpcAccessInfoList.FirstOrDefault(a => a.NpcTableId == request.NpcTableId);
                if (comment == null || comment.PcId == account.PcId)
                    answer.ErrorCode = ContentsErrorCode.INVALID_ARGUMENT;
                else if (access != null && (access.AccessMask & (byte)IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND) != 0)
                    answer.ErrorCode = ContentsErrorCode.ALREADY_VOTE_NPC_TABLE_ID;
                else
                {
                    if (access == null)
                        account.IllustratedNpcAccessInfoList.Add(access = new IllustratedNpcAccessInfo { NpcTableId = request.NpcTableId });
                    access.AccessMask |= (byte)IllustratedNpcAccessMask.NPC_COMMENT_RECOMMEND;
                    comment.RecomendCount++;
                }
                return new List<PacketBase> { answer };
            }
            return null;
        }
    }
}
