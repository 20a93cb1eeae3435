public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a packet whose static type is TraceablePacketBase. It tests the runtime type against
    /// each known subtype in a fixed order. The first test that passes writes that subtype's fields
    /// as a nested message under its own field number, then writes the shared FootPrint as field 1
    /// of the outer message, and returns. An as cast also succeeds for classes derived from the
    /// tested type, so a derived class placed below its base would never be reached; a new subtype
    /// must go above any listed type it inherits from.
    /// </summary>
    private static void Write(SytaVia.TraceablePacketBase obj, ProtoBuf.ProtoWriter dest)
    {
        // The as cast yields null unless obj is this exact type or derives from it, so the null
        // check below doubles as the type test. A null obj fails every cast and falls through to
        // obj.GetType() at the end, which throws NullReferenceException, so obj must be non-null.
        M2Share.Packet.CGPacket.CGWebVoteOperationEventReqPacket castedValue1 = obj as M2Share.Packet.CGPacket.CGWebVoteOperationEventReqPacket;
        if (castedValue1 != null)
        {
            // Wire type String is protobuf wire type 2, a length-delimited field. The header here
            // is tag 535*8+2 = 4282, written as the varint bytes 0xBA 0x21. Every subtype number
            // in this method lies between 535 and 1377, so each subtype header takes exactly two
            // bytes, as any field number from 16 to 2047 does.
            ProtoBuf.ProtoWriter.WriteFieldHeader(535, ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-delimited body whose size is not known yet. The returned
            // token records where that body started and must be handed back to EndSubItem on the
            // same writer.
            ProtoBuf.SubItemToken writerToken1 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            // Overload resolution picks the Write overload for the cast's static type, so this
            // call writes only the subtype's own fields inside the nested message. Passing obj
            // here instead would call this same method again and recurse without end.
            Write(castedValue1, dest);
            // EndSubItem closes the nested message and settles its length from the bytes written
            // since StartSubItem. Every StartSubItem needs one matching EndSubItem with its own
            // token before any field of the outer message can be written.
            ProtoBuf.ProtoWriter.EndSubItem(writerToken1, dest);
            // FootPrint is written after the nested message closes, so it lands in the outer
            // TraceablePacketBase message as field 1, not inside the subtype body. The subtype
            // field comes first, matching protobuf-net's inheritance layout, in which the subtype
            // field precedes the base fields.
            WriteFootPrint(obj, dest);
            // Returning here ends the cast chain, so each call writes at most one subtype field
            // and writes the footprint exactly once.
            return;
        }
        M2Share.Packet.CGPacket.CGClientMarkReqPacket castedValue2 = obj as M2Share.Packet.CGPacket.CGClientMarkReqPacket;
        if (castedValue2 != null)
        {
            // Tag 4314 = 539*8+2 goes out as 0xDA 0x21: the low seven bits 0x5A with the
            // continuation bit set, then 4314 >> 7 = 0x21.
            ProtoBuf.ProtoWriter.WriteFieldHeader(539, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken2 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken2, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGManyMoveNpcStorageToInvenReqPacket castedValue3 = obj as M2Share.Packet.CGPacket.CGManyMoveNpcStorageToInvenReqPacket;
        if (castedValue3 != null)
        {
            // CGManyMoveNpcStorageToInvenReqPacket is marked by field 541, whose header is tag
            // 4330, two bytes 0xEA 0x21, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(541, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken3 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue3, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken3, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket castedValue4 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchChangeClassReqPacket;
        if (castedValue4 != null)
        {
            // Header bytes 0xFA 0x21 are the varint of tag 4346 = 543*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(543, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken4 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue4, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken4, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAdminCommandReqPacket castedValue5 = obj as M2Share.Packet.CGPacket.CGAdminCommandReqPacket;
        if (castedValue5 != null)
        {
            // Field 552 with wire type 2 gives tag 4418 (552*8+2), written as the varint bytes
            // 0xC2 0x22 before the length prefix of the CGAdminCommandReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(552, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken5 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue5, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken5, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGIosBillingReqPacket castedValue6 = obj as M2Share.Packet.CGPacket.CGIosBillingReqPacket;
        if (castedValue6 != null)
        {
            // Tag 4450 = 556*8+2 goes out as 0xE2 0x22: the low seven bits 0x62 with the
            // continuation bit set, then 4450 >> 7 = 0x22.
            ProtoBuf.ProtoWriter.WriteFieldHeader(556, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken6 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue6, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken6, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGoogleBillingReqPacket castedValue7 = obj as M2Share.Packet.CGPacket.CGGoogleBillingReqPacket;
        if (castedValue7 != null)
        {
            // CGGoogleBillingReqPacket is marked by field 557, whose header is tag 4458, two bytes
            // 0xEA 0x22, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(557, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken7 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue7, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken7, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket castedValue8 = obj as M2Share.Packet.CGPacket.CGRandomShopItemListReqPacket;
        if (castedValue8 != null)
        {
            // Header bytes 0x8A 0x23 are the varint of tag 4490 = 561*8+2; a reader has to map
            // field 561 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(561, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken8 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue8, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken8, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyCashItemReqPacket castedValue9 = obj as M2Share.Packet.CGPacket.CGBuyCashItemReqPacket;
        if (castedValue9 != null)
        {
            // Field 563 with wire type 2 gives tag 4506 (563*8+2), written as the varint bytes
            // 0x9A 0x23 before the length prefix of the CGBuyCashItemReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(563, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken9 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue9, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken9, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAbyssalMopUpReqPacket castedValue10 = obj as M2Share.Packet.CGPacket.CGAbyssalMopUpReqPacket;
        if (castedValue10 != null)
        {
            // Tag 4522 = 565*8+2 goes out as 0xAA 0x23: the low seven bits 0x2A with the
            // continuation bit set, then 4522 >> 7 = 0x23.
            ProtoBuf.ProtoWriter.WriteFieldHeader(565, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken10 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue10, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken10, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAbyssalResetMopUpCountReqPacket castedValue11 = obj as M2Share.Packet.CGPacket.CGAbyssalResetMopUpCountReqPacket;
        if (castedValue11 != null)
        {
            // CGAbyssalResetMopUpCountReqPacket is marked by field 567, whose header is tag 4538,
            // two bytes 0xBA 0x23, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(567, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken11 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue11, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken11, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCheckCashItemCountReqPacket castedValue12 = obj as M2Share.Packet.CGPacket.CGCheckCashItemCountReqPacket;
        if (castedValue12 != null)
        {
            // Header bytes 0xCA 0x23 are the varint of tag 4554 = 569*8+2; no other branch in this
            // chain uses 569.
            ProtoBuf.ProtoWriter.WriteFieldHeader(569, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken12 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue12, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken12, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCashItemGameOrderNoReqPacket castedValue13 = obj as M2Share.Packet.CGPacket.CGCashItemGameOrderNoReqPacket;
        if (castedValue13 != null)
        {
            // Field 571 with wire type 2 gives tag 4570 (571*8+2), written as the varint bytes
            // 0xDA 0x23 before the length prefix of the CGCashItemGameOrderNoReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(571, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken13 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue13, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken13, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseCouponReqPacket castedValue14 = obj as M2Share.Packet.CGPacket.CGUseCouponReqPacket;
        if (castedValue14 != null)
        {
            // Tag 4586 = 573*8+2 goes out as 0xEA 0x23: the low seven bits 0x6A with the
            // continuation bit set, then 4586 >> 7 = 0x23.
            ProtoBuf.ProtoWriter.WriteFieldHeader(573, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken14 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue14, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken14, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket castedValue15 = obj as M2Share.Packet.CGPacket.CGDetermineLevelItemReqPacket;
        if (castedValue15 != null)
        {
            // CGDetermineLevelItemReqPacket is marked by field 575, whose header is tag 4602, two
            // bytes 0xFA 0x23, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(575, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken15 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue15, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken15, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSearchFriendReqPacket castedValue16 = obj as M2Share.Packet.CGPacket.CGSearchFriendReqPacket;
        if (castedValue16 != null)
        {
            // Header bytes 0x82 0x24 are the varint of tag 4610 = 576*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(576, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken16 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue16, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken16, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRequestFriendReqPacket castedValue17 = obj as M2Share.Packet.CGPacket.CGRequestFriendReqPacket;
        if (castedValue17 != null)
        {
            // Field 577 with wire type 2 gives tag 4618 (577*8+2), written as the varint bytes
            // 0x8A 0x24 before the length prefix of the CGRequestFriendReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(577, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken17 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue17, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken17, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGApprovalFriendReqPacket castedValue18 = obj as M2Share.Packet.CGPacket.CGApprovalFriendReqPacket;
        if (castedValue18 != null)
        {
            // Tag 4626 = 578*8+2 goes out as 0x92 0x24: the low seven bits 0x12 with the
            // continuation bit set, then 4626 >> 7 = 0x24.
            ProtoBuf.ProtoWriter.WriteFieldHeader(578, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken18 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue18, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken18, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRefuseFriendReqPacket castedValue19 = obj as M2Share.Packet.CGPacket.CGRefuseFriendReqPacket;
        if (castedValue19 != null)
        {
            // CGRefuseFriendReqPacket is marked by field 579, whose header is tag 4634, two bytes
            // 0x9A 0x24, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(579, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken19 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue19, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken19, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDeleteFriendReqPacket castedValue20 = obj as M2Share.Packet.CGPacket.CGDeleteFriendReqPacket;
        if (castedValue20 != null)
        {
            // Header bytes 0xA2 0x24 are the varint of tag 4642 = 580*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(580, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken20 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue20, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken20, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSendFriendListReqPacket castedValue21 = obj as M2Share.Packet.CGPacket.CGSendFriendListReqPacket;
        if (castedValue21 != null)
        {
            // Field 581 with wire type 2 gives tag 4650 (581*8+2), written as the varint bytes
            // 0xAA 0x24 before the length prefix of the CGSendFriendListReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(581, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken21 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue21, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken21, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket castedValue22 = obj as M2Share.Packet.CGPacket.CGSendApprovalFriendListReqPacket;
        if (castedValue22 != null)
        {
            // Tag 4658 = 582*8+2 goes out as 0xB2 0x24: the low seven bits 0x32 with the
            // continuation bit set, then 4658 >> 7 = 0x24.
            ProtoBuf.ProtoWriter.WriteFieldHeader(582, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken22 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue22, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken22, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket castedValue23 = obj as M2Share.Packet.CGPacket.CGNewFriendMarkReqPacket;
        if (castedValue23 != null)
        {
            // CGNewFriendMarkReqPacket is marked by field 583, whose header is tag 4666, two bytes
            // 0xBA 0x24, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(583, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken23 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue23, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken23, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGVisitReqPacket castedValue24 = obj as M2Share.Packet.CGPacket.CGVisitReqPacket;
        if (castedValue24 != null)
        {
            // Header bytes 0xC2 0x24 are the varint of tag 4674 = 584*8+2; changing 584 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(584, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken24 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue24, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken24, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPcInfoReqPacket castedValue25 = obj as M2Share.Packet.CGPacket.CGPcInfoReqPacket;
        if (castedValue25 != null)
        {
            // Field 585 with wire type 2 gives tag 4682 (585*8+2), written as the varint bytes
            // 0xCA 0x24 before the length prefix of the CGPcInfoReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(585, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken25 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue25, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken25, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReadMailTabAllReqPacket castedValue26 = obj as M2Share.Packet.CGPacket.CGReadMailTabAllReqPacket;
        if (castedValue26 != null)
        {
            // Tag 4690 = 586*8+2 goes out as 0xD2 0x24: the low seven bits 0x52 with the
            // continuation bit set, then 4690 >> 7 = 0x24.
            ProtoBuf.ProtoWriter.WriteFieldHeader(586, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken26 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue26, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken26, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFriendRecommendListReqPacket castedValue27 = obj as M2Share.Packet.CGPacket.CGFriendRecommendListReqPacket;
        if (castedValue27 != null)
        {
            // CGFriendRecommendListReqPacket is marked by field 587, whose header is tag 4698, two
            // bytes 0xDA 0x24, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(587, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken27 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue27, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken27, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAskHelpLandProduceReqPacket castedValue28 = obj as M2Share.Packet.CGPacket.CGAskHelpLandProduceReqPacket;
        if (castedValue28 != null)
        {
            // Header bytes 0x82 0x26 are the varint of tag 4866 = 608*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(608, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken28 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue28, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken28, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGetHelpLandListReqPacket castedValue29 = obj as M2Share.Packet.CGPacket.CGGetHelpLandListReqPacket;
        if (castedValue29 != null)
        {
            // Field 610 with wire type 2 gives tag 4882 (610*8+2), written as the varint bytes
            // 0x92 0x26 before the length prefix of the CGGetHelpLandListReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(610, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken29 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue29, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken29, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAcceptHelpLandProduceReqPacket castedValue30 = obj as M2Share.Packet.CGPacket.CGAcceptHelpLandProduceReqPacket;
        if (castedValue30 != null)
        {
            // Tag 4898 = 612*8+2 goes out as 0xA2 0x26: the low seven bits 0x22 with the
            // continuation bit set, then 4898 >> 7 = 0x26.
            ProtoBuf.ProtoWriter.WriteFieldHeader(612, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken30 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue30, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken30, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket castedValue31 = obj as M2Share.Packet.CGPacket.CGAcceptAllHelpLandProduceReqPacket;
        if (castedValue31 != null)
        {
            // CGAcceptAllHelpLandProduceReqPacket is marked by field 614, whose header is tag
            // 4914, two bytes 0xB2 0x26, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(614, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken31 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue31, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken31, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket castedValue32 = obj as M2Share.Packet.CGPacket.CGBreakInEnemyHistoryReqPacket;
        if (castedValue32 != null)
        {
            // Header bytes 0xDA 0x26 are the varint of tag 4954 = 619*8+2; a reader has to map
            // field 619 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(619, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken32 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue32, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken32, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildCreateReqPacket castedValue33 = obj as M2Share.Packet.CGPacket.CGGuildCreateReqPacket;
        if (castedValue33 != null)
        {
            // Field 625 with wire type 2 gives tag 5002 (625*8+2), written as the varint bytes
            // 0x8A 0x27 before the length prefix of the CGGuildCreateReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(625, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken33 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue33, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken33, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildSearchReqPacket castedValue34 = obj as M2Share.Packet.CGPacket.CGGuildSearchReqPacket;
        if (castedValue34 != null)
        {
            // Tag 5018 = 627*8+2 goes out as 0x9A 0x27: the low seven bits 0x1A with the
            // continuation bit set, then 5018 >> 7 = 0x27.
            ProtoBuf.ProtoWriter.WriteFieldHeader(627, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken34 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue34, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken34, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildJoinReqPacket castedValue35 = obj as M2Share.Packet.CGPacket.CGGuildJoinReqPacket;
        if (castedValue35 != null)
        {
            // CGGuildJoinReqPacket is marked by field 629, whose header is tag 5034, two bytes
            // 0xAA 0x27, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(629, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken35 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue35, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken35, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket castedValue36 = obj as M2Share.Packet.CGPacket.CGGuildWantJoinReqPacket;
        if (castedValue36 != null)
        {
            // Header bytes 0xBA 0x27 are the varint of tag 5050 = 631*8+2; no other branch in this
            // chain uses 631.
            ProtoBuf.ProtoWriter.WriteFieldHeader(631, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken36 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue36, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken36, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket castedValue37 = obj as M2Share.Packet.CGPacket.CGGuildJoinCancelReqPacket;
        if (castedValue37 != null)
        {
            // Field 633 with wire type 2 gives tag 5066 (633*8+2), written as the varint bytes
            // 0xCA 0x27 before the length prefix of the CGGuildJoinCancelReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(633, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken37 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue37, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken37, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket castedValue38 = obj as M2Share.Packet.CGPacket.CGGuildJoinRequestListReqPacket;
        if (castedValue38 != null)
        {
            // Tag 5082 = 635*8+2 goes out as 0xDA 0x27: the low seven bits 0x5A with the
            // continuation bit set, then 5082 >> 7 = 0x27.
            ProtoBuf.ProtoWriter.WriteFieldHeader(635, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken38 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue38, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken38, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket castedValue39 = obj as M2Share.Packet.CGPacket.CGGuildJoinDecisionReqPacket;
        if (castedValue39 != null)
        {
            // CGGuildJoinDecisionReqPacket is marked by field 637, whose header is tag 5098, two
            // bytes 0xEA 0x27, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(637, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken39 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue39, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken39, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildLeaveReqPacket castedValue40 = obj as M2Share.Packet.CGPacket.CGGuildLeaveReqPacket;
        if (castedValue40 != null)
        {
            // Header bytes 0xFA 0x27 are the varint of tag 5114 = 639*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(639, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken40 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue40, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken40, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildKickReqPacket castedValue41 = obj as M2Share.Packet.CGPacket.CGGuildKickReqPacket;
        if (castedValue41 != null)
        {
            // Field 641 with wire type 2 gives tag 5130 (641*8+2), written as the varint bytes
            // 0x8A 0x28 before the length prefix of the CGGuildKickReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(641, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken41 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue41, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken41, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket castedValue42 = obj as M2Share.Packet.CGPacket.CGGuildChangeMasterReqPacket;
        if (castedValue42 != null)
        {
            // Tag 5146 = 643*8+2 goes out as 0x9A 0x28: the low seven bits 0x1A with the
            // continuation bit set, then 5146 >> 7 = 0x28.
            ProtoBuf.ProtoWriter.WriteFieldHeader(643, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken42 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue42, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken42, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildDismissReqPacket castedValue43 = obj as M2Share.Packet.CGPacket.CGGuildDismissReqPacket;
        if (castedValue43 != null)
        {
            // CGGuildDismissReqPacket is marked by field 645, whose header is tag 5162, two bytes
            // 0xAA 0x28, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(645, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken43 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue43, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken43, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket castedValue44 = obj as M2Share.Packet.CGPacket.CGGuildGetInfoReqPacket;
        if (castedValue44 != null)
        {
            // Header bytes 0xBA 0x28 are the varint of tag 5178 = 647*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(647, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken44 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue44, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken44, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket castedValue45 = obj as M2Share.Packet.CGPacket.CGGuildUpdateIntroReqPacket;
        if (castedValue45 != null)
        {
            // Field 649 with wire type 2 gives tag 5194 (649*8+2), written as the varint bytes
            // 0xCA 0x28 before the length prefix of the CGGuildUpdateIntroReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(649, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken45 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue45, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken45, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket castedValue46 = obj as M2Share.Packet.CGPacket.CGGuildUpdateNoticeReqPacket;
        if (castedValue46 != null)
        {
            // Tag 5210 = 651*8+2 goes out as 0xDA 0x28: the low seven bits 0x5A with the
            // continuation bit set, then 5210 >> 7 = 0x28.
            ProtoBuf.ProtoWriter.WriteFieldHeader(651, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken46 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue46, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken46, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildNewMarkReqPacket castedValue47 = obj as M2Share.Packet.CGPacket.CGGuildNewMarkReqPacket;
        if (castedValue47 != null)
        {
            // CGGuildNewMarkReqPacket is marked by field 657, whose header is tag 5258, two bytes
            // 0x8A 0x29, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(657, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken47 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue47, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken47, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildRecommendListReqPacket castedValue48 = obj as M2Share.Packet.CGPacket.CGGuildRecommendListReqPacket;
        if (castedValue48 != null)
        {
            // Header bytes 0x9A 0x29 are the varint of tag 5274 = 659*8+2; changing 659 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(659, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken48 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue48, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken48, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildLogReqPacket castedValue49 = obj as M2Share.Packet.CGPacket.CGGuildLogReqPacket;
        if (castedValue49 != null)
        {
            // Field 661 with wire type 2 gives tag 5290 (661*8+2), written as the varint bytes
            // 0xAA 0x29 before the length prefix of the CGGuildLogReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(661, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken49 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue49, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken49, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket castedValue50 = obj as M2Share.Packet.CGPacket.CGLoadMyLandEventReqPacket;
        if (castedValue50 != null)
        {
            // Tag 5306 = 663*8+2 goes out as 0xBA 0x29: the low seven bits 0x3A with the
            // continuation bit set, then 5306 >> 7 = 0x29.
            ProtoBuf.ProtoWriter.WriteFieldHeader(663, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken50 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue50, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken50, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket castedValue51 = obj as M2Share.Packet.CGPacket.CGLoadLandEventShareOneReqPacket;
        if (castedValue51 != null)
        {
            // CGLoadLandEventShareOneReqPacket is marked by field 664, whose header is tag 5314,
            // two bytes 0xC2 0x29, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(664, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken51 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue51, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken51, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket castedValue52 = obj as M2Share.Packet.CGPacket.CGGuildSkillInfoReqPacket;
        if (castedValue52 != null)
        {
            // Header bytes 0xDA 0x29 are the varint of tag 5338 = 667*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(667, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken52 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue52, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken52, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket castedValue53 = obj as M2Share.Packet.CGPacket.CGGuildDonateSkillReqPacket;
        if (castedValue53 != null)
        {
            // Field 669 with wire type 2 gives tag 5354 (669*8+2), written as the varint bytes
            // 0xEA 0x29 before the length prefix of the CGGuildDonateSkillReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(669, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken53 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue53, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken53, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket castedValue54 = obj as M2Share.Packet.CGPacket.CGGuildDonateRefillReqPacket;
        if (castedValue54 != null)
        {
            // Tag 5370 = 671*8+2 goes out as 0xFA 0x29: the low seven bits 0x7A with the
            // continuation bit set, then 5370 >> 7 = 0x29.
            ProtoBuf.ProtoWriter.WriteFieldHeader(671, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken54 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue54, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken54, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket castedValue55 = obj as M2Share.Packet.CGPacket.CGVIPMapInfoReqPacket;
        if (castedValue55 != null)
        {
            // CGVIPMapInfoReqPacket is marked by field 674, whose header is tag 5394, two bytes
            // 0x92 0x2A, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(674, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken55 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue55, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken55, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket castedValue56 = obj as M2Share.Packet.CGPacket.CGUpdateProvideRuleRewardReqPacket;
        if (castedValue56 != null)
        {
            // Header bytes 0x9A 0x2A are the varint of tag 5402 = 675*8+2; a reader has to map
            // field 675 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(675, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken56 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue56, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken56, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGInstantClearReqPacket castedValue57 = obj as M2Share.Packet.CGPacket.CGInstantClearReqPacket;
        if (castedValue57 != null)
        {
            // Field 678 with wire type 2 gives tag 5426 (678*8+2), written as the varint bytes
            // 0xB2 0x2A before the length prefix of the CGInstantClearReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(678, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken57 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue57, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken57, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPackageMapInfoReqPacket castedValue58 = obj as M2Share.Packet.CGPacket.CGPackageMapInfoReqPacket;
        if (castedValue58 != null)
        {
            // Tag 5466 = 683*8+2 goes out as 0xDA 0x2A: the low seven bits 0x5A with the
            // continuation bit set, then 5466 >> 7 = 0x2A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(683, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken58 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue58, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken58, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket castedValue59 = obj as M2Share.Packet.CGPacket.CGAchievementObjectiveCountReqPacket;
        if (castedValue59 != null)
        {
            // CGAchievementObjectiveCountReqPacket is marked by field 695, whose header is tag
            // 5562, two bytes 0xBA 0x2B, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(695, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken59 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue59, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken59, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket castedValue60 = obj as M2Share.Packet.CGPacket.CGPackageItemCondRewardReqPacket;
        if (castedValue60 != null)
        {
            // Header bytes 0xC2 0x2B are the varint of tag 5570 = 696*8+2; no other branch in this
            // chain uses 696.
            ProtoBuf.ProtoWriter.WriteFieldHeader(696, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken60 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue60, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken60, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSaveTownBattleDefenseDeckReqPacket castedValue61 = obj as M2Share.Packet.CGPacket.CGSaveTownBattleDefenseDeckReqPacket;
        if (castedValue61 != null)
        {
            // Field 700 with wire type 2 gives tag 5602 (700*8+2), written as the varint bytes
            // 0xE2 0x2B before the length prefix of the CGSaveTownBattleDefenseDeckReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(700, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken61 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue61, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken61, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket castedValue62 = obj as M2Share.Packet.CGPacket.CGUpgradeEquipLevelReqPacket;
        if (castedValue62 != null)
        {
            // Tag 5650 = 706*8+2 goes out as 0x92 0x2C: the low seven bits 0x12 with the
            // continuation bit set, then 5650 >> 7 = 0x2C.
            ProtoBuf.ProtoWriter.WriteFieldHeader(706, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken62 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue62, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken62, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket castedValue63 = obj as M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket;
        if (castedValue63 != null)
        {
            // CGUpgradeEquipGradeReqPacket is marked by field 707, whose header is tag 5658, two
            // bytes 0x9A 0x2C, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(707, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken63 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue63, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken63, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSellItemListReqPacket castedValue64 = obj as M2Share.Packet.CGPacket.CGSellItemListReqPacket;
        if (castedValue64 != null)
        {
            // Header bytes 0xA2 0x2C are the varint of tag 5666 = 708*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(708, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken64 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue64, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken64, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGQuestConnectTimeRewardReqPacket castedValue65 = obj as M2Share.Packet.CGPacket.CGQuestConnectTimeRewardReqPacket;
        if (castedValue65 != null)
        {
            // Field 714 with wire type 2 gives tag 5714 (714*8+2), written as the varint bytes
            // 0xD2 0x2C before the length prefix of the CGQuestConnectTimeRewardReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(714, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken65 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue65, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken65, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGComposeSoulStoneAssetReqPacket castedValue66 = obj as M2Share.Packet.CGPacket.CGComposeSoulStoneAssetReqPacket;
        if (castedValue66 != null)
        {
            // Tag 5722 = 715*8+2 goes out as 0xDA 0x2C: the low seven bits 0x5A with the
            // continuation bit set, then 5722 >> 7 = 0x2C.
            ProtoBuf.ProtoWriter.WriteFieldHeader(715, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken66 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue66, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken66, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEquipItemReqPacket castedValue67 = obj as M2Share.Packet.CGPacket.CGEquipItemReqPacket;
        if (castedValue67 != null)
        {
            // CGEquipItemReqPacket is marked by field 719, whose header is tag 5754, two bytes
            // 0xFA 0x2C, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(719, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken67 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue67, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken67, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEquipItemListReqPacket castedValue68 = obj as M2Share.Packet.CGPacket.CGEquipItemListReqPacket;
        if (castedValue68 != null)
        {
            // Header bytes 0x8A 0x2D are the varint of tag 5770 = 721*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(721, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken68 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue68, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken68, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUnequipItemReqPacket castedValue69 = obj as M2Share.Packet.CGPacket.CGUnequipItemReqPacket;
        if (castedValue69 != null)
        {
            // Field 723 with wire type 2 gives tag 5786 (723*8+2), written as the varint bytes
            // 0x9A 0x2D before the length prefix of the CGUnequipItemReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(723, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken69 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue69, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken69, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket castedValue70 = obj as M2Share.Packet.CGPacket.CGUseManyCubeItemReqPacket;
        if (castedValue70 != null)
        {
            // Tag 5818 = 727*8+2 goes out as 0xBA 0x2D: the low seven bits 0x3A with the
            // continuation bit set, then 5818 >> 7 = 0x2D.
            ProtoBuf.ProtoWriter.WriteFieldHeader(727, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken70 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue70, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken70, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGExtendInventoryReqPacket castedValue71 = obj as M2Share.Packet.CGPacket.CGExtendInventoryReqPacket;
        if (castedValue71 != null)
        {
            // CGExtendInventoryReqPacket is marked by field 730, whose header is tag 5842, two
            // bytes 0xD2 0x2D, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(730, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken71 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue71, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken71, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMoveToDepotReqPacket castedValue72 = obj as M2Share.Packet.CGPacket.CGMoveToDepotReqPacket;
        if (castedValue72 != null)
        {
            // Header bytes 0xE2 0x2D are the varint of tag 5858 = 732*8+2; changing 732 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(732, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken72 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue72, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken72, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReplaceItemSetReqPacket castedValue73 = obj as M2Share.Packet.CGPacket.CGReplaceItemSetReqPacket;
        if (castedValue73 != null)
        {
            // Field 734 with wire type 2 gives tag 5874 (734*8+2), written as the varint bytes
            // 0xF2 0x2D before the length prefix of the CGReplaceItemSetReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(734, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken73 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue73, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken73, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCastEtherealBoxReqPacket castedValue74 = obj as M2Share.Packet.CGPacket.CGCastEtherealBoxReqPacket;
        if (castedValue74 != null)
        {
            // Tag 5890 = 736*8+2 goes out as 0x82 0x2E: the low seven bits 0x02 with the
            // continuation bit set, then 5890 >> 7 = 0x2E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(736, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken74 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue74, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken74, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket castedValue75 = obj as M2Share.Packet.CGPacket.CGCombineAttributePieceReqPacket;
        if (castedValue75 != null)
        {
            // CGCombineAttributePieceReqPacket is marked by field 738, whose header is tag 5906,
            // two bytes 0x92 0x2E, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(738, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken75 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue75, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken75, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket castedValue76 = obj as M2Share.Packet.CGPacket.CGVerifyBattleCheckStatReqPacket;
        if (castedValue76 != null)
        {
            // Header bytes 0xA2 0x2E are the varint of tag 5922 = 740*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(740, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken76 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue76, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken76, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGItemPowerUpReqPacket castedValue77 = obj as M2Share.Packet.CGPacket.CGItemPowerUpReqPacket;
        if (castedValue77 != null)
        {
            // Field 742 with wire type 2 gives tag 5938 (742*8+2), written as the varint bytes
            // 0xB2 0x2E before the length prefix of the CGItemPowerUpReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(742, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken77 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue77, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken77, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyRandomShopItemReqPacket castedValue78 = obj as M2Share.Packet.CGPacket.CGBuyRandomShopItemReqPacket;
        if (castedValue78 != null)
        {
            // Tag 5954 = 744*8+2 goes out as 0xC2 0x2E: the low seven bits 0x42 with the
            // continuation bit set, then 5954 >> 7 = 0x2E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(744, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken78 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue78, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken78, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcAlbumProgressReqPacket castedValue79 = obj as M2Share.Packet.CGPacket.CGNpcAlbumProgressReqPacket;
        if (castedValue79 != null)
        {
            // CGNpcAlbumProgressReqPacket is marked by field 746, whose header is tag 5970, two
            // bytes 0xD2 0x2E, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(746, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken79 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue79, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken79, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCombineAssetReqPacket castedValue80 = obj as M2Share.Packet.CGPacket.CGCombineAssetReqPacket;
        if (castedValue80 != null)
        {
            // Header bytes 0xEA 0x2E are the varint of tag 5994 = 749*8+2; a reader has to map
            // field 749 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(749, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken80 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue80, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken80, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket castedValue81 = obj as M2Share.Packet.CGPacket.CGLoadLandEventHistoryReqPacket;
        if (castedValue81 != null)
        {
            // Field 750 with wire type 2 gives tag 6002 (750*8+2), written as the varint bytes
            // 0xF2 0x2E before the length prefix of the CGLoadLandEventHistoryReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(750, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken81 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue81, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken81, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket castedValue82 = obj as M2Share.Packet.CGPacket.CGReceiveQuestMissionRewardReqPacket;
        if (castedValue82 != null)
        {
            // Tag 6010 = 751*8+2 goes out as 0xFA 0x2E: the low seven bits 0x7A with the
            // continuation bit set, then 6010 >> 7 = 0x2E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(751, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken82 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue82, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken82, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDeleteLandReqPacket castedValue83 = obj as M2Share.Packet.CGPacket.CGDeleteLandReqPacket;
        if (castedValue83 != null)
        {
            // CGDeleteLandReqPacket is marked by field 754, whose header is tag 6034, two bytes
            // 0x92 0x2F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(754, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken83 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue83, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken83, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGTakeLandProductReqPacket castedValue84 = obj as M2Share.Packet.CGPacket.CGTakeLandProductReqPacket;
        if (castedValue84 != null)
        {
            // Header bytes 0xA2 0x2F are the varint of tag 6050 = 756*8+2; no other branch in this
            // chain uses 756.
            ProtoBuf.ProtoWriter.WriteFieldHeader(756, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken84 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue84, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken84, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket castedValue85 = obj as M2Share.Packet.CGPacket.CGLandGetInstantCostReqPacket;
        if (castedValue85 != null)
        {
            // Field 760 with wire type 2 gives tag 6082 (760*8+2), written as the varint bytes
            // 0xC2 0x2F before the length prefix of the CGLandGetInstantCostReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(760, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken85 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue85, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken85, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket castedValue86 = obj as M2Share.Packet.CGPacket.CGLandDetailInfoReqPacket;
        if (castedValue86 != null)
        {
            // Tag 6098 = 762*8+2 goes out as 0xD2 0x2F: the low seven bits 0x52 with the
            // continuation bit set, then 6098 >> 7 = 0x2F.
            ProtoBuf.ProtoWriter.WriteFieldHeader(762, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken86 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue86, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken86, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket castedValue87 = obj as M2Share.Packet.CGPacket.CGDisassmbleLandReqPacket;
        if (castedValue87 != null)
        {
            // CGDisassmbleLandReqPacket is marked by field 764, whose header is tag 6114, two
            // bytes 0xE2 0x2F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(764, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken87 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue87, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken87, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket castedValue88 = obj as M2Share.Packet.CGPacket.CGLoadLandEventShareReqPacket;
        if (castedValue88 != null)
        {
            // Header bytes 0xFA 0x2F are the varint of tag 6138 = 767*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(767, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken88 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue88, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken88, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReconnectPacket castedValue89 = obj as M2Share.Packet.CGPacket.CGReconnectPacket;
        if (castedValue89 != null)
        {
            // Field 773 with wire type 2 gives tag 6186 (773*8+2), written as the varint bytes
            // 0xAA 0x30 before the length prefix of the CGReconnectPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(773, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken89 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue89, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken89, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCreatePcReqPacket castedValue90 = obj as M2Share.Packet.CGPacket.CGCreatePcReqPacket;
        if (castedValue90 != null)
        {
            // Tag 6194 = 774*8+2 goes out as 0xB2 0x30: the low seven bits 0x32 with the
            // continuation bit set, then 6194 >> 7 = 0x30.
            ProtoBuf.ProtoWriter.WriteFieldHeader(774, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken90 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue90, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken90, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDeleteUserReqPacket castedValue91 = obj as M2Share.Packet.CGPacket.CGDeleteUserReqPacket;
        if (castedValue91 != null)
        {
            // CGDeleteUserReqPacket is marked by field 775, whose header is tag 6202, two bytes
            // 0xBA 0x30, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(775, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken91 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue91, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken91, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCheckNameReqPacket castedValue92 = obj as M2Share.Packet.CGPacket.CGCheckNameReqPacket;
        if (castedValue92 != null)
        {
            // Header bytes 0xCA 0x30 are the varint of tag 6218 = 777*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(777, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken92 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue92, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken92, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.GCRequestAnsPacket castedValue93 = obj as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        if (castedValue93 != null)
        {
            // Field 781 with wire type 2 gives tag 6250 (781*8+2), written as the varint bytes
            // 0xEA 0x30 before the length prefix of the GCRequestAnsPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(781, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken93 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue93, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken93, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGChangeVendorReqPacket castedValue94 = obj as M2Share.Packet.CGPacket.CGChangeVendorReqPacket;
        if (castedValue94 != null)
        {
            // Tag 6314 = 789*8+2 goes out as 0xAA 0x31: the low seven bits 0x2A with the
            // continuation bit set, then 6314 >> 7 = 0x31.
            ProtoBuf.ProtoWriter.WriteFieldHeader(789, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken94 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue94, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken94, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket castedValue95 = obj as M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket;
        if (castedValue95 != null)
        {
            // CGUpdateProfileImageUrlReqPacket is marked by field 791, whose header is tag 6330,
            // two bytes 0xBA 0x31, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(791, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken95 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue95, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken95, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket castedValue96 = obj as M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket;
        if (castedValue96 != null)
        {
            // Header bytes 0xCA 0x31 are the varint of tag 6346 = 793*8+2; changing 793 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(793, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken96 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue96, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken96, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCheckPeriodItemReqPacket castedValue97 = obj as M2Share.Packet.CGPacket.CGCheckPeriodItemReqPacket;
        if (castedValue97 != null)
        {
            // Field 797 with wire type 2 gives tag 6378 (797*8+2), written as the varint bytes
            // 0xEA 0x31 before the length prefix of the CGCheckPeriodItemReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(797, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken97 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue97, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken97, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGTargetChatServerReqPacket castedValue98 = obj as M2Share.Packet.CGPacket.CGTargetChatServerReqPacket;
        if (castedValue98 != null)
        {
            // Tag 6402 = 800*8+2 goes out as 0x82 0x32: the low seven bits 0x02 with the
            // continuation bit set, then 6402 >> 7 = 0x32.
            ProtoBuf.ProtoWriter.WriteFieldHeader(800, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken98 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue98, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken98, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket castedValue99 = obj as M2Share.Packet.CGPacket.CGLoginQuestDataReqPacket;
        if (castedValue99 != null)
        {
            // CGLoginQuestDataReqPacket is marked by field 805, whose header is tag 6442, two
            // bytes 0xAA 0x32, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(805, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken99 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue99, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken99, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadMailReqPacket castedValue100 = obj as M2Share.Packet.CGPacket.CGLoadMailReqPacket;
        if (castedValue100 != null)
        {
            // Header bytes 0xB2 0x32 are the varint of tag 6450 = 806*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(806, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken100 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue100, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken100, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReadMailReqPacket castedValue101 = obj as M2Share.Packet.CGPacket.CGReadMailReqPacket;
        if (castedValue101 != null)
        {
            // Field 808 with wire type 2 gives tag 6466 (808*8+2), written as the varint bytes
            // 0xC2 0x32 before the length prefix of the CGReadMailReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(808, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken101 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue101, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken101, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDeleteMailReqPacket castedValue102 = obj as M2Share.Packet.CGPacket.CGDeleteMailReqPacket;
        if (castedValue102 != null)
        {
            // Tag 6474 = 809*8+2 goes out as 0xCA 0x32: the low seven bits 0x4A with the
            // continuation bit set, then 6474 >> 7 = 0x32.
            ProtoBuf.ProtoWriter.WriteFieldHeader(809, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken102 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue102, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken102, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWarGetTargetReqPacket castedValue103 = obj as M2Share.Packet.CGPacket.CGGuildWarGetTargetReqPacket;
        if (castedValue103 != null)
        {
            // CGGuildWarGetTargetReqPacket is marked by field 810, whose header is tag 6482, two
            // bytes 0xD2 0x32, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(810, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken103 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue103, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken103, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCoinMapInfoReqPacket castedValue104 = obj as M2Share.Packet.CGPacket.CGCoinMapInfoReqPacket;
        if (castedValue104 != null)
        {
            // Header bytes 0xDA 0x32 are the varint of tag 6490 = 811*8+2; a reader has to map
            // field 811 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(811, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken104 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue104, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken104, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGClearedScenarioStageListReqPacket castedValue105 = obj as M2Share.Packet.CGPacket.CGClearedScenarioStageListReqPacket;
        if (castedValue105 != null)
        {
            // Field 823 with wire type 2 gives tag 6586 (823*8+2), written as the varint bytes
            // 0xBA 0x33 before the length prefix of the CGClearedScenarioStageListReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(823, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken105 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue105, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken105, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket castedValue106 = obj as M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket;
        if (castedValue106 != null)
        {
            // Tag 6594 = 824*8+2 goes out as 0xC2 0x33: the low seven bits 0x42 with the
            // continuation bit set, then 6594 >> 7 = 0x33.
            ProtoBuf.ProtoWriter.WriteFieldHeader(824, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken106 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue106, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken106, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket castedValue107 = obj as M2Share.Packet.CGPacket.CGEventShop7DayBuyReqPacket;
        if (castedValue107 != null)
        {
            // CGEventShop7DayBuyReqPacket is marked by field 829, whose header is tag 6634, two
            // bytes 0xEA 0x33, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(829, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken107 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue107, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken107, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSellNpcReqPacket castedValue108 = obj as M2Share.Packet.CGPacket.CGSellNpcReqPacket;
        if (castedValue108 != null)
        {
            // Header bytes 0xFA 0x33 are the varint of tag 6650 = 831*8+2; no other branch in this
            // chain uses 831.
            ProtoBuf.ProtoWriter.WriteFieldHeader(831, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken108 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue108, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken108, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket castedValue109 = obj as M2Share.Packet.CGPacket.CGEventShop7DayItemListReqPacket;
        if (castedValue109 != null)
        {
            // Field 832 with wire type 2 gives tag 6658 (832*8+2), written as the varint bytes
            // 0x82 0x34 before the length prefix of the CGEventShop7DayItemListReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(832, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken109 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue109, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken109, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket castedValue110 = obj as M2Share.Packet.CGPacket.CGBreakLimitNpcReqPacket;
        if (castedValue110 != null)
        {
            // Tag 6682 = 835*8+2 goes out as 0x9A 0x34: the low seven bits 0x1A with the
            // continuation bit set, then 6682 >> 7 = 0x34.
            ProtoBuf.ProtoWriter.WriteFieldHeader(835, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken110 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue110, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken110, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseItemReqPacket castedValue111 = obj as M2Share.Packet.CGPacket.CGUseItemReqPacket;
        if (castedValue111 != null)
        {
            // CGUseItemReqPacket is marked by field 837, whose header is tag 6698, two bytes 0xAA
            // 0x34, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(837, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken111 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue111, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken111, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevelopNpcReqPacket castedValue112 = obj as M2Share.Packet.CGPacket.CGDevelopNpcReqPacket;
        if (castedValue112 != null)
        {
            // Header bytes 0xB2 0x34 are the varint of tag 6706 = 838*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(838, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken112 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue112, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken112, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPromotionNpcReqPacket castedValue113 = obj as M2Share.Packet.CGPacket.CGPromotionNpcReqPacket;
        if (castedValue113 != null)
        {
            // Field 839 with wire type 2 gives tag 6714 (839*8+2), written as the varint bytes
            // 0xBA 0x34 before the length prefix of the CGPromotionNpcReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(839, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken113 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue113, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken113, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRetireNpcReqPacket castedValue114 = obj as M2Share.Packet.CGPacket.CGRetireNpcReqPacket;
        if (castedValue114 != null)
        {
            // Tag 6722 = 840*8+2 goes out as 0xC2 0x34: the low seven bits 0x42 with the
            // continuation bit set, then 6722 >> 7 = 0x34.
            ProtoBuf.ProtoWriter.WriteFieldHeader(840, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken114 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue114, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken114, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateQuestConnectRewardReqPacket castedValue115 = obj as M2Share.Packet.CGPacket.CGUpdateQuestConnectRewardReqPacket;
        if (castedValue115 != null)
        {
            // CGUpdateQuestConnectRewardReqPacket is marked by field 846, whose header is tag
            // 6770, two bytes 0xF2 0x34, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(846, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken115 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue115, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken115, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSetLandNpcReqPacket castedValue116 = obj as M2Share.Packet.CGPacket.CGSetLandNpcReqPacket;
        if (castedValue116 != null)
        {
            // Header bytes 0x8A 0x35 are the varint of tag 6794 = 849*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(849, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken116 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue116, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken116, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket castedValue117 = obj as M2Share.Packet.CGPacket.CGMoveNpcStorageToInvenReqPacket;
        if (castedValue117 != null)
        {
            // Field 853 with wire type 2 gives tag 6826 (853*8+2), written as the varint bytes
            // 0xAA 0x35 before the length prefix of the CGMoveNpcStorageToInvenReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(853, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken117 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue117, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken117, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket castedValue118 = obj as M2Share.Packet.CGPacket.CGNpcDevelopSkillLevelReqPacket;
        if (castedValue118 != null)
        {
            // Tag 6850 = 856*8+2 goes out as 0xC2 0x35: the low seven bits 0x42 with the
            // continuation bit set, then 6850 >> 7 = 0x35.
            ProtoBuf.ProtoWriter.WriteFieldHeader(856, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken118 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue118, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken118, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoginDataReqPacket castedValue119 = obj as M2Share.Packet.CGPacket.CGLoginDataReqPacket;
        if (castedValue119 != null)
        {
            // CGLoginDataReqPacket is marked by field 860, whose header is tag 6882, two bytes
            // 0xE2 0x35, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(860, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken119 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue119, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken119, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket castedValue120 = obj as M2Share.Packet.CGPacket.CGOperationEventRewardReqPacket;
        if (castedValue120 != null)
        {
            // Header bytes 0xEA 0x35 are the varint of tag 6890 = 861*8+2; changing 861 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(861, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken120 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue120, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken120, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket castedValue121 = obj as M2Share.Packet.CGPacket.CGOperationEventDetailCheckReqPacket;
        if (castedValue121 != null)
        {
            // Field 863 with wire type 2 gives tag 6906 (863*8+2), written as the varint bytes
            // 0xFA 0x35 before the length prefix of the CGOperationEventDetailCheckReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(863, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken121 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue121, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken121, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket castedValue122 = obj as M2Share.Packet.CGPacket.CGAcquirePcClassReqPacket;
        if (castedValue122 != null)
        {
            // Tag 6922 = 865*8+2 goes out as 0x8A 0x36: the low seven bits 0x0A with the
            // continuation bit set, then 6922 >> 7 = 0x36.
            ProtoBuf.ProtoWriter.WriteFieldHeader(865, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken122 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue122, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken122, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket castedValue123 = obj as M2Share.Packet.CGPacket.CGPromotionPcClassReqPacket;
        if (castedValue123 != null)
        {
            // CGPromotionPcClassReqPacket is marked by field 866, whose header is tag 6930, two
            // bytes 0x92 0x36, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(866, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken123 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue123, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken123, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGChangeRepresentClassReqPacket castedValue124 = obj as M2Share.Packet.CGPacket.CGChangeRepresentClassReqPacket;
        if (castedValue124 != null)
        {
            // Header bytes 0x9A 0x36 are the varint of tag 6938 = 867*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(867, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken124 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue124, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken124, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateDeckReqPacket castedValue125 = obj as M2Share.Packet.CGPacket.CGUpdateDeckReqPacket;
        if (castedValue125 != null)
        {
            // Field 875 with wire type 2 gives tag 7002 (875*8+2), written as the varint bytes
            // 0xDA 0x36 before the length prefix of the CGUpdateDeckReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(875, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken125 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue125, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken125, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSellAssetReqPacket castedValue126 = obj as M2Share.Packet.CGPacket.CGSellAssetReqPacket;
        if (castedValue126 != null)
        {
            // Tag 7018 = 877*8+2 goes out as 0xEA 0x36: the low seven bits 0x6A with the
            // continuation bit set, then 7018 >> 7 = 0x36.
            ProtoBuf.ProtoWriter.WriteFieldHeader(877, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken126 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue126, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken126, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReceiveRewardReqPacket castedValue127 = obj as M2Share.Packet.CGPacket.CGReceiveRewardReqPacket;
        if (castedValue127 != null)
        {
            // CGReceiveRewardReqPacket is marked by field 882, whose header is tag 7058, two bytes
            // 0x92 0x37, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(882, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken127 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue127, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken127, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRequestDailyAndRandomQuestListReqPacket castedValue128 = obj as M2Share.Packet.CGPacket.CGRequestDailyAndRandomQuestListReqPacket;
        if (castedValue128 != null)
        {
            // Header bytes 0x9A 0x37 are the varint of tag 7066 = 883*8+2; a reader has to map
            // field 883 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(883, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken128 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue128, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken128, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket castedValue129 = obj as M2Share.Packet.CGPacket.CGRefreshRandomQuestReqPacket;
        if (castedValue129 != null)
        {
            // Field 887 with wire type 2 gives tag 7098 (887*8+2), written as the varint bytes
            // 0xBA 0x37 before the length prefix of the CGRefreshRandomQuestReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(887, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken129 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue129, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken129, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket castedValue130 = obj as M2Share.Packet.CGPacket.CGReceiveQuestAccumulateRewardReqPacket;
        if (castedValue130 != null)
        {
            // Tag 7170 = 896*8+2 goes out as 0x82 0x38: the low seven bits 0x02 with the
            // continuation bit set, then 7170 >> 7 = 0x38.
            ProtoBuf.ProtoWriter.WriteFieldHeader(896, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken130 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue130, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken130, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUserRankListReqPacket castedValue131 = obj as M2Share.Packet.CGPacket.CGUserRankListReqPacket;
        if (castedValue131 != null)
        {
            // CGUserRankListReqPacket is marked by field 898, whose header is tag 7186, two bytes
            // 0x92 0x38, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(898, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken131 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue131, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken131, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMyRankReqPacket castedValue132 = obj as M2Share.Packet.CGPacket.CGMyRankReqPacket;
        if (castedValue132 != null)
        {
            // Header bytes 0x9A 0x38 are the varint of tag 7194 = 899*8+2; no other branch in this
            // chain uses 899.
            ProtoBuf.ProtoWriter.WriteFieldHeader(899, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken132 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue132, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken132, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket castedValue133 = obj as M2Share.Packet.CGPacket.CGCombatPowerRankReqPacket;
        if (castedValue133 != null)
        {
            // Field 903 with wire type 2 gives tag 7226 (903*8+2), written as the varint bytes
            // 0xBA 0x38 before the length prefix of the CGCombatPowerRankReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(903, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken133 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue133, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken133, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildRankReqPacket castedValue134 = obj as M2Share.Packet.CGPacket.CGGuildRankReqPacket;
        if (castedValue134 != null)
        {
            // Tag 7234 = 904*8+2 goes out as 0xC2 0x38: the low seven bits 0x42 with the
            // continuation bit set, then 7234 >> 7 = 0x38.
            ProtoBuf.ProtoWriter.WriteFieldHeader(904, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken134 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue134, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken134, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMyGuildRankReqPacket castedValue135 = obj as M2Share.Packet.CGPacket.CGMyGuildRankReqPacket;
        if (castedValue135 != null)
        {
            // CGMyGuildRankReqPacket is marked by field 906, whose header is tag 7250, two bytes
            // 0xD2 0x38, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(906, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken135 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue135, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken135, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket castedValue136 = obj as M2Share.Packet.CGPacket.CGLoginAssetDataReqPacket;
        if (castedValue136 != null)
        {
            // Header bytes 0x8A 0x39 are the varint of tag 7306 = 913*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(913, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken136 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue136, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken136, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartDispatchReqPacket castedValue137 = obj as M2Share.Packet.CGPacket.CGStartDispatchReqPacket;
        if (castedValue137 != null)
        {
            // Field 914 with wire type 2 gives tag 7314 (914*8+2), written as the varint bytes
            // 0x92 0x39 before the length prefix of the CGStartDispatchReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(914, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken137 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue137, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken137, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGetGoodsReqPacket castedValue138 = obj as M2Share.Packet.CGPacket.CGGetGoodsReqPacket;
        if (castedValue138 != null)
        {
            // Tag 7322 = 915*8+2 goes out as 0x9A 0x39: the low seven bits 0x1A with the
            // continuation bit set, then 7322 >> 7 = 0x39.
            ProtoBuf.ProtoWriter.WriteFieldHeader(915, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken138 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue138, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken138, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoginReqPacket castedValue139 = obj as M2Share.Packet.CGPacket.CGLoginReqPacket;
        if (castedValue139 != null)
        {
            // CGLoginReqPacket is marked by field 920, whose header is tag 7362, two bytes 0xC2
            // 0x39, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(920, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken139 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue139, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken139, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevLoginReqPacket castedValue140 = obj as M2Share.Packet.CGPacket.CGDevLoginReqPacket;
        if (castedValue140 != null)
        {
            // Header bytes 0xCA 0x39 are the varint of tag 7370 = 921*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(921, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken140 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue140, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken140, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket castedValue141 = obj as M2Share.Packet.CGPacket.CGFriendNpcCacheDataReqPacket;
        if (castedValue141 != null)
        {
            // Field 925 with wire type 2 gives tag 7402 (925*8+2), written as the varint bytes
            // 0xEA 0x39 before the length prefix of the CGFriendNpcCacheDataReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(925, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken141 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue141, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken141, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        // This test uses SytaVia.EnterStageReqBase. The as cast also accepts any class derived
        // from it, so a derived class that matched none of the checks above is written here under
        // field 936, with this base type's Write overload.
        SytaVia.EnterStageReqBase castedValue142 = obj as SytaVia.EnterStageReqBase;
        if (castedValue142 != null)
        {
            // Tag 7490 = 936*8+2 goes out as 0xC2 0x3A: the low seven bits 0x42 with the
            // continuation bit set, then 7490 >> 7 = 0x3A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(936, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken142 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue142, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken142, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        // As with EnterStageReqBase, any class derived from SytaVia.FinishStageReqBase that
        // matched nothing above is caught here. A derived type needing its own field number must
        // be checked above this line.
        SytaVia.FinishStageReqBase castedValue143 = obj as SytaVia.FinishStageReqBase;
        if (castedValue143 != null)
        {
            // FinishStageReqBase is marked by field 938, whose header is tag 7506, two bytes 0xD2
            // 0x3A, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(938, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken143 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue143, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken143, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDailyUpdateReqPacket castedValue144 = obj as M2Share.Packet.CGPacket.CGDailyUpdateReqPacket;
        if (castedValue144 != null)
        {
            // Header bytes 0xE2 0x3A are the varint of tag 7522 = 940*8+2; changing 940 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(940, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken144 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue144, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken144, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadEquipItemByPageIndexReqPacket castedValue145 = obj as M2Share.Packet.CGPacket.CGLoadEquipItemByPageIndexReqPacket;
        if (castedValue145 != null)
        {
            // Field 943 with wire type 2 gives tag 7546 (943*8+2), written as the varint bytes
            // 0xFA 0x3A before the length prefix of the CGLoadEquipItemByPageIndexReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(943, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken145 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue145, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken145, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadNpcDataByPageIndexReqPacket castedValue146 = obj as M2Share.Packet.CGPacket.CGLoadNpcDataByPageIndexReqPacket;
        if (castedValue146 != null)
        {
            // Tag 7562 = 945*8+2 goes out as 0x8A 0x3B: the low seven bits 0x0A with the
            // continuation bit set, then 7562 >> 7 = 0x3B.
            ProtoBuf.ProtoWriter.WriteFieldHeader(945, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken146 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue146, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken146, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket castedValue147 = obj as M2Share.Packet.CGPacket.CGLoadNpcStorageByPageIndexReqPacket;
        if (castedValue147 != null)
        {
            // CGLoadNpcStorageByPageIndexReqPacket is marked by field 947, whose header is tag
            // 7578, two bytes 0x9A 0x3B, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(947, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken147 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue147, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken147, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFriendPcCacheDataReqPacket castedValue148 = obj as M2Share.Packet.CGPacket.CGFriendPcCacheDataReqPacket;
        if (castedValue148 != null)
        {
            // Header bytes 0xB2 0x3B are the varint of tag 7602 = 950*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(950, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken148 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue148, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken148, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket castedValue149 = obj as M2Share.Packet.CGPacket.CGStartScenarioQuestReqPacket;
        if (castedValue149 != null)
        {
            // Field 952 with wire type 2 gives tag 7618 (952*8+2), written as the varint bytes
            // 0xC2 0x3B before the length prefix of the CGStartScenarioQuestReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(952, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken149 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue149, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken149, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGHistoryDataReqPacket castedValue150 = obj as M2Share.Packet.CGPacket.CGHistoryDataReqPacket;
        if (castedValue150 != null)
        {
            // Tag 7634 = 954*8+2 goes out as 0xD2 0x3B: the low seven bits 0x52 with the
            // continuation bit set, then 7634 >> 7 = 0x3B.
            ProtoBuf.ProtoWriter.WriteFieldHeader(954, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken150 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue150, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken150, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevelopSkillLevelReqPacket castedValue151 = obj as M2Share.Packet.CGPacket.CGDevelopSkillLevelReqPacket;
        if (castedValue151 != null)
        {
            // CGDevelopSkillLevelReqPacket is marked by field 955, whose header is tag 7642, two
            // bytes 0xDA 0x3B, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(955, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken151 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue151, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken151, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseSkillBookReqPacket castedValue152 = obj as M2Share.Packet.CGPacket.CGUseSkillBookReqPacket;
        if (castedValue152 != null)
        {
            // Header bytes 0xE2 0x3B are the varint of tag 7650 = 956*8+2; a reader has to map
            // field 956 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(956, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken152 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue152, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken152, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSelectSkillTreeReqPacket castedValue153 = obj as M2Share.Packet.CGPacket.CGSelectSkillTreeReqPacket;
        if (castedValue153 != null)
        {
            // Field 960 with wire type 2 gives tag 7682 (960*8+2), written as the varint bytes
            // 0x82 0x3C before the length prefix of the CGSelectSkillTreeReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(960, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken153 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue153, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken153, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGResetSkillTreeReqPacket castedValue154 = obj as M2Share.Packet.CGPacket.CGResetSkillTreeReqPacket;
        if (castedValue154 != null)
        {
            // Tag 7698 = 962*8+2 goes out as 0x92 0x3C: the low seven bits 0x12 with the
            // continuation bit set, then 7698 >> 7 = 0x3C.
            ProtoBuf.ProtoWriter.WriteFieldHeader(962, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken154 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue154, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken154, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEndDispatchReqPacket castedValue155 = obj as M2Share.Packet.CGPacket.CGEndDispatchReqPacket;
        if (castedValue155 != null)
        {
            // CGEndDispatchReqPacket is marked by field 967, whose header is tag 7738, two bytes
            // 0xBA 0x3C, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(967, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken155 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue155, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken155, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket castedValue156 = obj as M2Share.Packet.CGPacket.CGFullStageHistoryReqPacket;
        if (castedValue156 != null)
        {
            // Header bytes 0xC2 0x3C are the varint of tag 7746 = 968*8+2; no other branch in this
            // chain uses 968.
            ProtoBuf.ProtoWriter.WriteFieldHeader(968, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken156 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue156, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken156, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket castedValue157 = obj as M2Share.Packet.CGPacket.CGRefillDungeonKeyReqPacket;
        if (castedValue157 != null)
        {
            // Field 970 with wire type 2 gives tag 7762 (970*8+2), written as the varint bytes
            // 0xD2 0x3C before the length prefix of the CGRefillDungeonKeyReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(970, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken157 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue157, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken157, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcComposeInfoReqPacket castedValue158 = obj as M2Share.Packet.CGPacket.CGNpcComposeInfoReqPacket;
        if (castedValue158 != null)
        {
            // Tag 7778 = 972*8+2 goes out as 0xE2 0x3C: the low seven bits 0x62 with the
            // continuation bit set, then 7778 >> 7 = 0x3C.
            ProtoBuf.ProtoWriter.WriteFieldHeader(972, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken158 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue158, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken158, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket castedValue159 = obj as M2Share.Packet.CGPacket.CGGuildShareNpcListReqPacket;
        if (castedValue159 != null)
        {
            // CGGuildShareNpcListReqPacket is marked by field 978, whose header is tag 7826, two
            // bytes 0x92 0x3D, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(978, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken159 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue159, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken159, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadDispatchReqPacket castedValue160 = obj as M2Share.Packet.CGPacket.CGLoadDispatchReqPacket;
        if (castedValue160 != null)
        {
            // Header bytes 0xA2 0x3D are the varint of tag 7842 = 980*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(980, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken160 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue160, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken160, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBillingPurchaseReqPacket castedValue161 = obj as M2Share.Packet.CGPacket.CGBillingPurchaseReqPacket;
        if (castedValue161 != null)
        {
            // Field 987 with wire type 2 gives tag 7898 (987*8+2), written as the varint bytes
            // 0xDA 0x3D before the length prefix of the CGBillingPurchaseReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(987, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken161 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue161, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken161, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket castedValue162 = obj as M2Share.Packet.CGPacket.CGGuildShareNpcRegisterMyNpcReqPacket;
        if (castedValue162 != null)
        {
            // Tag 7938 = 992*8+2 goes out as 0x82 0x3E: the low seven bits 0x02 with the
            // continuation bit set, then 7938 >> 7 = 0x3E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(992, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken162 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue162, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken162, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket castedValue163 = obj as M2Share.Packet.CGPacket.CGEvent7DayCashChargeInfoReqPacket;
        if (castedValue163 != null)
        {
            // CGEvent7DayCashChargeInfoReqPacket is marked by field 996, whose header is tag 7970,
            // two bytes 0xA2 0x3E, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(996, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken163 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue163, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken163, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket castedValue164 = obj as M2Share.Packet.CGPacket.CGEvent7DayCashChargeCompleteReqPacket;
        if (castedValue164 != null)
        {
            // Header bytes 0xB2 0x3E are the varint of tag 7986 = 998*8+2; the body written by the
            // typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(998, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken164 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue164, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken164, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket castedValue165 = obj as M2Share.Packet.CGPacket.CGGetSpotStarRewardReqPacket;
        if (castedValue165 != null)
        {
            // Field 999 with wire type 2 gives tag 7994 (999*8+2), written as the varint bytes
            // 0xBA 0x3E before the length prefix of the CGGetSpotStarRewardReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(999, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken165 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue165, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken165, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket castedValue166 = obj as M2Share.Packet.CGPacket.CGSearchTownBattleTargetReqPacket;
        if (castedValue166 != null)
        {
            // Tag 8018 = 1002*8+2 goes out as 0xD2 0x3E: the low seven bits 0x52 with the
            // continuation bit set, then 8018 >> 7 = 0x3E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1002, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken166 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue166, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken166, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSearchTownBattleTutorialReqPacket castedValue167 = obj as M2Share.Packet.CGPacket.CGSearchTownBattleTutorialReqPacket;
        if (castedValue167 != null)
        {
            // CGSearchTownBattleTutorialReqPacket is marked by field 1012, whose header is tag
            // 8098, two bytes 0xA2 0x3F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1012, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken167 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue167, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken167, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEndTownBattleTutorialReqPacket castedValue168 = obj as M2Share.Packet.CGPacket.CGEndTownBattleTutorialReqPacket;
        if (castedValue168 != null)
        {
            // Header bytes 0xB2 0x3F are the varint of tag 8114 = 1014*8+2; changing 1014 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1014, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken168 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue168, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken168, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGResetRandomShopReqPacket castedValue169 = obj as M2Share.Packet.CGPacket.CGResetRandomShopReqPacket;
        if (castedValue169 != null)
        {
            // Field 1015 with wire type 2 gives tag 8122 (1015*8+2), written as the varint bytes
            // 0xBA 0x3F before the length prefix of the CGResetRandomShopReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1015, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken169 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue169, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken169, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket castedValue170 = obj as M2Share.Packet.CGPacket.CGWorldBossFinishUserNameReqPacket;
        if (castedValue170 != null)
        {
            // Tag 8138 = 1017*8+2 goes out as 0xCA 0x3F: the low seven bits 0x4A with the
            // continuation bit set, then 8138 >> 7 = 0x3F.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1017, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken170 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue170, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken170, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartBuildingReqPacket castedValue171 = obj as M2Share.Packet.CGPacket.CGStartBuildingReqPacket;
        if (castedValue171 != null)
        {
            // CGStartBuildingReqPacket is marked by field 1018, whose header is tag 8146, two
            // bytes 0xD2 0x3F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1018, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken171 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue171, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken171, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEndBuildingReqPacket castedValue172 = obj as M2Share.Packet.CGPacket.CGEndBuildingReqPacket;
        if (castedValue172 != null)
        {
            // Header bytes 0xE2 0x3F are the varint of tag 8162 = 1020*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1020, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken172 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue172, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken172, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartSearchReqPacket castedValue173 = obj as M2Share.Packet.CGPacket.CGStartSearchReqPacket;
        if (castedValue173 != null)
        {
            // Field 1022 with wire type 2 gives tag 8178 (1022*8+2), written as the varint bytes
            // 0xF2 0x3F before the length prefix of the CGStartSearchReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1022, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken173 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue173, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken173, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEndSearchReqPacket castedValue174 = obj as M2Share.Packet.CGPacket.CGEndSearchReqPacket;
        if (castedValue174 != null)
        {
            // Tag 8194 = 1024*8+2 goes out as 0x82 0x40: the low seven bits 0x02 with the
            // continuation bit set, then 8194 >> 7 = 0x40.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1024, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken174 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue174, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken174, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSendGoodsListReqPacket castedValue175 = obj as M2Share.Packet.CGPacket.CGSendGoodsListReqPacket;
        if (castedValue175 != null)
        {
            // CGSendGoodsListReqPacket is marked by field 1026, whose header is tag 8210, two
            // bytes 0x92 0x40, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1026, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken175 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue175, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken175, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyGoodsReqPacket castedValue176 = obj as M2Share.Packet.CGPacket.CGBuyGoodsReqPacket;
        if (castedValue176 != null)
        {
            // Header bytes 0xA2 0x40 are the varint of tag 8226 = 1028*8+2; a reader has to map
            // field 1028 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1028, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken176 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue176, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken176, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGHarvestMineReqPacket castedValue177 = obj as M2Share.Packet.CGPacket.CGHarvestMineReqPacket;
        if (castedValue177 != null)
        {
            // Field 1031 with wire type 2 gives tag 8250 (1031*8+2), written as the varint bytes
            // 0xBA 0x40 before the length prefix of the CGHarvestMineReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1031, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken177 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue177, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken177, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGTraderQuotationReqPacket castedValue178 = obj as M2Share.Packet.CGPacket.CGTraderQuotationReqPacket;
        if (castedValue178 != null)
        {
            // Tag 8266 = 1033*8+2 goes out as 0xCA 0x40: the low seven bits 0x4A with the
            // continuation bit set, then 8266 >> 7 = 0x40.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1033, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken178 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue178, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken178, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSellProductReqPacket castedValue179 = obj as M2Share.Packet.CGPacket.CGSellProductReqPacket;
        if (castedValue179 != null)
        {
            // CGSellProductReqPacket is marked by field 1035, whose header is tag 8282, two bytes
            // 0xDA 0x40, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1035, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken179 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue179, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken179, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEnterTownPacket castedValue180 = obj as M2Share.Packet.CGPacket.CGEnterTownPacket;
        if (castedValue180 != null)
        {
            // Header bytes 0xEA 0x40 are the varint of tag 8298 = 1037*8+2; no other branch in
            // this chain uses 1037.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1037, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken180 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue180, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken180, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMakeProductReqPacket castedValue181 = obj as M2Share.Packet.CGPacket.CGMakeProductReqPacket;
        if (castedValue181 != null)
        {
            // Field 1038 with wire type 2 gives tag 8306 (1038*8+2), written as the varint bytes
            // 0xF2 0x40 before the length prefix of the CGMakeProductReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1038, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken181 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue181, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken181, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket castedValue182 = obj as M2Share.Packet.CGPacket.CGVoteIllustratedNpcReqPacket;
        if (castedValue182 != null)
        {
            // Tag 8330 = 1041*8+2 goes out as 0x8A 0x41: the low seven bits 0x0A with the
            // continuation bit set, then 8330 >> 7 = 0x41.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1041, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken182 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue182, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken182, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket castedValue183 = obj as M2Share.Packet.CGPacket.CGRecomandIllustratedNpcCommentReqPacket;
        if (castedValue183 != null)
        {
            // CGRecomandIllustratedNpcCommentReqPacket is marked by field 1043, whose header is
            // tag 8346, two bytes 0x9A 0x41, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1043, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken183 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue183, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken183, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCompleteScenarioQuestReqPacket castedValue184 = obj as M2Share.Packet.CGPacket.CGCompleteScenarioQuestReqPacket;
        if (castedValue184 != null)
        {
            // Header bytes 0xA2 0x41 are the varint of tag 8354 = 1044*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1044, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken184 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue184, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken184, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGItemComposeReqPacket castedValue185 = obj as M2Share.Packet.CGPacket.CGItemComposeReqPacket;
        if (castedValue185 != null)
        {
            // Field 1046 with wire type 2 gives tag 8370 (1046*8+2), written as the varint bytes
            // 0xB2 0x41 before the length prefix of the CGItemComposeReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1046, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken185 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue185, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken185, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket castedValue186 = obj as M2Share.Packet.CGPacket.CGLoadAllIllustratedNpcVotedDataReqPacket;
        if (castedValue186 != null)
        {
            // Tag 8378 = 1047*8+2 goes out as 0xBA 0x41: the low seven bits 0x3A with the
            // continuation bit set, then 8378 >> 7 = 0x41.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1047, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken186 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue186, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken186, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket castedValue187 = obj as M2Share.Packet.CGPacket.CGChangeBuildingColorReqPacket;
        if (castedValue187 != null)
        {
            // CGChangeBuildingColorReqPacket is marked by field 1049, whose header is tag 8394,
            // two bytes 0xCA 0x41, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1049, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken187 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue187, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken187, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMoveBuildingReqPacket castedValue188 = obj as M2Share.Packet.CGPacket.CGMoveBuildingReqPacket;
        if (castedValue188 != null)
        {
            // Header bytes 0xDA 0x41 are the varint of tag 8410 = 1051*8+2; the body written by
            // the typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1051, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken188 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue188, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken188, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket castedValue189 = obj as M2Share.Packet.CGPacket.CGWriteIllustratedNpcCommentReqPacket;
        if (castedValue189 != null)
        {
            // Field 1057 with wire type 2 gives tag 8458 (1057*8+2), written as the varint bytes
            // 0x8A 0x42 before the length prefix of the CGWriteIllustratedNpcCommentReqPacket
            // body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1057, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken189 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue189, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken189, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket castedValue190 = obj as M2Share.Packet.CGPacket.CGLoadIllustratedNpcCommentPageReqPacket;
        if (castedValue190 != null)
        {
            // Tag 8474 = 1059*8+2 goes out as 0x9A 0x42: the low seven bits 0x1A with the
            // continuation bit set, then 8474 >> 7 = 0x42.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1059, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken190 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue190, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken190, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket castedValue191 = obj as M2Share.Packet.CGPacket.CGLoadIllustratedNpcAccessInfoReqPacket;
        if (castedValue191 != null)
        {
            // CGLoadIllustratedNpcAccessInfoReqPacket is marked by field 1061, whose header is tag
            // 8490, two bytes 0xAA 0x42, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1061, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken191 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue191, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken191, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseBingoRandomTicketReqPacket castedValue192 = obj as M2Share.Packet.CGPacket.CGUseBingoRandomTicketReqPacket;
        if (castedValue192 != null)
        {
            // Header bytes 0xCA 0x42 are the varint of tag 8522 = 1065*8+2; changing 1065 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1065, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken192 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue192, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken192, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEndRestoreBuildingReqPacket castedValue193 = obj as M2Share.Packet.CGPacket.CGEndRestoreBuildingReqPacket;
        if (castedValue193 != null)
        {
            // Field 1067 with wire type 2 gives tag 8538 (1067*8+2), written as the varint bytes
            // 0xDA 0x42 before the length prefix of the CGEndRestoreBuildingReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1067, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken193 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue193, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken193, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCancelDispatchReqPacket castedValue194 = obj as M2Share.Packet.CGPacket.CGCancelDispatchReqPacket;
        if (castedValue194 != null)
        {
            // Tag 8570 = 1071*8+2 goes out as 0xFA 0x42: the low seven bits 0x7A with the
            // continuation bit set, then 8570 >> 7 = 0x42.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1071, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken194 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue194, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken194, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRefreashBuildingDataReqPacket castedValue195 = obj as M2Share.Packet.CGPacket.CGRefreashBuildingDataReqPacket;
        if (castedValue195 != null)
        {
            // CGRefreashBuildingDataReqPacket is marked by field 1072, whose header is tag 8578,
            // two bytes 0x82 0x43, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1072, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken195 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue195, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken195, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket castedValue196 = obj as M2Share.Packet.CGPacket.CGRebirthPcClassReqPacket;
        if (castedValue196 != null)
        {
            // Header bytes 0x92 0x43 are the varint of tag 8594 = 1074*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1074, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken196 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue196, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken196, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartTutorialReqPacket castedValue197 = obj as M2Share.Packet.CGPacket.CGStartTutorialReqPacket;
        if (castedValue197 != null)
        {
            // Field 1075 with wire type 2 gives tag 8602 (1075*8+2), written as the varint bytes
            // 0x9A 0x43 before the length prefix of the CGStartTutorialReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1075, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken197 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue197, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken197, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFinishTutorialReqPacket castedValue198 = obj as M2Share.Packet.CGPacket.CGFinishTutorialReqPacket;
        if (castedValue198 != null)
        {
            // Tag 8618 = 1077*8+2 goes out as 0xAA 0x43: the low seven bits 0x2A with the
            // continuation bit set, then 8618 >> 7 = 0x43.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1077, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken198 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue198, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken198, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadIllustratedNpcReqPacket castedValue199 = obj as M2Share.Packet.CGPacket.CGLoadIllustratedNpcReqPacket;
        if (castedValue199 != null)
        {
            // CGLoadIllustratedNpcReqPacket is marked by field 1079, whose header is tag 8634, two
            // bytes 0xBA 0x43, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1079, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken199 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue199, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken199, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket castedValue200 = obj as M2Share.Packet.CGPacket.CGBuyVIPPackageReqPacket;
        if (castedValue200 != null)
        {
            // Header bytes 0xE2 0x43 are the varint of tag 8674 = 1084*8+2; a reader has to map
            // field 1084 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1084, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken200 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue200, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken200, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket castedValue201 = obj as M2Share.Packet.CGPacket.CGGuildShareNpcInfoReqPacket;
        if (castedValue201 != null)
        {
            // Field 1086 with wire type 2 gives tag 8690 (1086*8+2), written as the varint bytes
            // 0xF2 0x43 before the length prefix of the CGGuildShareNpcInfoReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1086, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken201 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue201, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken201, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket castedValue202 = obj as M2Share.Packet.CGPacket.CGUpdateVIPProfileReqPacket;
        if (castedValue202 != null)
        {
            // Tag 8706 = 1088*8+2 goes out as 0x82 0x44: the low seven bits 0x02 with the
            // continuation bit set, then 8706 >> 7 = 0x44.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1088, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken202 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue202, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken202, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket castedValue203 = obj as M2Share.Packet.CGPacket.CGForcedAddIllustratedNpcReqPacket;
        if (castedValue203 != null)
        {
            // CGForcedAddIllustratedNpcReqPacket is marked by field 1094, whose header is tag
            // 8754, two bytes 0xB2 0x44, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1094, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken203 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue203, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken203, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMyGuildGetInfoReqPacket castedValue204 = obj as M2Share.Packet.CGPacket.CGMyGuildGetInfoReqPacket;
        if (castedValue204 != null)
        {
            // Header bytes 0xD2 0x44 are the varint of tag 8786 = 1098*8+2; no other branch in
            // this chain uses 1098.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1098, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken204 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue204, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken204, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket castedValue205 = obj as M2Share.Packet.CGPacket.CGGuildChatMessageReqPacket;
        if (castedValue205 != null)
        {
            // Field 1100 with wire type 2 gives tag 8802 (1100*8+2), written as the varint bytes
            // 0xE2 0x44 before the length prefix of the CGGuildChatMessageReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1100, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken205 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue205, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken205, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket castedValue206 = obj as M2Share.Packet.CGPacket.CGGiveFriendShipPointReqPacket;
        if (castedValue206 != null)
        {
            // Tag 8874 = 1109*8+2 goes out as 0xAA 0x45: the low seven bits 0x2A with the
            // continuation bit set, then 8874 >> 7 = 0x45.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1109, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken206 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue206, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken206, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGChangeRarityReqPacket castedValue207 = obj as M2Share.Packet.CGPacket.CGChangeRarityReqPacket;
        if (castedValue207 != null)
        {
            // CGChangeRarityReqPacket is marked by field 1112, whose header is tag 8898, two bytes
            // 0xC2 0x45, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1112, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken207 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue207, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken207, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBillingResultReqPacket castedValue208 = obj as M2Share.Packet.CGPacket.CGBillingResultReqPacket;
        if (castedValue208 != null)
        {
            // Header bytes 0xCA 0x45 are the varint of tag 8906 = 1113*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1113, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken208 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue208, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken208, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket castedValue209 = obj as M2Share.Packet.CGPacket.CGEpicHeroEventDataReqPacket;
        if (castedValue209 != null)
        {
            // Field 1115 with wire type 2 gives tag 8922 (1115*8+2), written as the varint bytes
            // 0xDA 0x45 before the length prefix of the CGEpicHeroEventDataReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1115, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken209 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue209, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken209, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSellBuildingReqPacket castedValue210 = obj as M2Share.Packet.CGPacket.CGSellBuildingReqPacket;
        if (castedValue210 != null)
        {
            // Tag 8938 = 1117*8+2 goes out as 0xEA 0x45: the low seven bits 0x6A with the
            // continuation bit set, then 8938 >> 7 = 0x45.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1117, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken210 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue210, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken210, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket castedValue211 = obj as M2Share.Packet.CGPacket.CGStartOfflineBattleReqPacket;
        if (castedValue211 != null)
        {
            // CGStartOfflineBattleReqPacket is marked by field 1121, whose header is tag 8970, two
            // bytes 0x8A 0x46, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1121, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken211 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue211, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken211, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket castedValue212 = obj as M2Share.Packet.CGPacket.CGSearchTownBattlePracticeReqPacket;
        if (castedValue212 != null)
        {
            // Header bytes 0x92 0x46 are the varint of tag 8978 = 1122*8+2; the body written by
            // the typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1122, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken212 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue212, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken212, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGLoadBattleFieldSpotGuildCountReqPacket castedValue213 = obj as M2Share.Packet.CGPacket.CGLoadBattleFieldSpotGuildCountReqPacket;
        if (castedValue213 != null)
        {
            // Field 1140 with wire type 2 gives tag 9122 (1140*8+2), written as the varint bytes
            // 0xA2 0x47 before the length prefix of the CGLoadBattleFieldSpotGuildCountReqPacket
            // body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1140, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken213 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue213, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken213, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket castedValue214 = obj as M2Share.Packet.CGPacket.CGOfflineBattleRewardReqPacket;
        if (castedValue214 != null)
        {
            // Tag 9178 = 1147*8+2 goes out as 0xDA 0x47: the low seven bits 0x5A with the
            // continuation bit set, then 9178 >> 7 = 0x47.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1147, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken214 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue214, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken214, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSelectBattleFieldReqPacket castedValue215 = obj as M2Share.Packet.CGPacket.CGSelectBattleFieldReqPacket;
        if (castedValue215 != null)
        {
            // CGSelectBattleFieldReqPacket is marked by field 1150, whose header is tag 9202, two
            // bytes 0xF2 0x47, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1150, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken215 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue215, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken215, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket castedValue216 = obj as M2Share.Packet.CGPacket.CGSelectRandomBattleFieldReqPacket;
        if (castedValue216 != null)
        {
            // Header bytes 0x82 0x48 are the varint of tag 9218 = 1152*8+2; changing 1152 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1152, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken216 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue216, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken216, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPracticePvPReqPacket castedValue217 = obj as M2Share.Packet.CGPacket.CGPracticePvPReqPacket;
        if (castedValue217 != null)
        {
            // Field 1154 with wire type 2 gives tag 9234 (1154*8+2), written as the varint bytes
            // 0x92 0x48 before the length prefix of the CGPracticePvPReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1154, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken217 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue217, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken217, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket castedValue218 = obj as M2Share.Packet.CGPacket.CGPackageCondBuyItemCountReqPacket;
        if (castedValue218 != null)
        {
            // Tag 9250 = 1156*8+2 goes out as 0xA2 0x48: the low seven bits 0x22 with the
            // continuation bit set, then 9250 >> 7 = 0x48.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1156, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken218 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue218, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken218, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEventOpenDataReqPacket castedValue219 = obj as M2Share.Packet.CGPacket.CGEventOpenDataReqPacket;
        if (castedValue219 != null)
        {
            // CGEventOpenDataReqPacket is marked by field 1158, whose header is tag 9266, two
            // bytes 0xB2 0x48, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1158, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken219 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue219, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken219, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket castedValue220 = obj as M2Share.Packet.CGPacket.CGStartAsyncPvpReqPacket;
        if (castedValue220 != null)
        {
            // Header bytes 0xC2 0x48 are the varint of tag 9282 = 1160*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1160, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken220 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue220, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken220, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket castedValue221 = obj as M2Share.Packet.CGPacket.CGUseLockSubStatItemReqPacket;
        if (castedValue221 != null)
        {
            // Field 1163 with wire type 2 gives tag 9306 (1163*8+2), written as the varint bytes
            // 0xDA 0x48 before the length prefix of the CGUseLockSubStatItemReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1163, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken221 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue221, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken221, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGConfirmItemReqPacket castedValue222 = obj as M2Share.Packet.CGPacket.CGConfirmItemReqPacket;
        if (castedValue222 != null)
        {
            // Tag 9322 = 1165*8+2 goes out as 0xEA 0x48: the low seven bits 0x6A with the
            // continuation bit set, then 9322 >> 7 = 0x48.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1165, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken222 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue222, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken222, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyItemCountReqPacket castedValue223 = obj as M2Share.Packet.CGPacket.CGBuyItemCountReqPacket;
        if (castedValue223 != null)
        {
            // CGBuyItemCountReqPacket is marked by field 1173, whose header is tag 9386, two bytes
            // 0xAA 0x49, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1173, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken223 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue223, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken223, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket castedValue224 = obj as M2Share.Packet.CGPacket.CGConfirmChangeRarityReqPacket;
        if (castedValue224 != null)
        {
            // Header bytes 0xDA 0x49 are the varint of tag 9434 = 1179*8+2; a reader has to map
            // field 1179 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1179, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken224 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue224, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken224, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket castedValue225 = obj as M2Share.Packet.CGPacket.CGNpcDetermineLevelReqPacket;
        if (castedValue225 != null)
        {
            // Field 1181 with wire type 2 gives tag 9450 (1181*8+2), written as the varint bytes
            // 0xEA 0x49 before the length prefix of the CGNpcDetermineLevelReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1181, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken225 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue225, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken225, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket castedValue226 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchRegisterReqPacket;
        if (castedValue226 != null)
        {
            // Tag 9474 = 1184*8+2 goes out as 0x82 0x4A: the low seven bits 0x02 with the
            // continuation bit set, then 9474 >> 7 = 0x4A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1184, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken226 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue226, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken226, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSelectHonorTitleReqPacket castedValue227 = obj as M2Share.Packet.CGPacket.CGSelectHonorTitleReqPacket;
        if (castedValue227 != null)
        {
            // CGSelectHonorTitleReqPacket is marked by field 1187, whose header is tag 9498, two
            // bytes 0x9A 0x4A, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1187, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken227 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue227, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken227, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGHonorTitleListReqPacket castedValue228 = obj as M2Share.Packet.CGPacket.CGHonorTitleListReqPacket;
        if (castedValue228 != null)
        {
            // Header bytes 0xAA 0x4A are the varint of tag 9514 = 1189*8+2; no other branch in
            // this chain uses 1189.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1189, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken228 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue228, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken228, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket castedValue229 = obj as M2Share.Packet.CGPacket.CGUnequipItemAllReqPacket;
        if (castedValue229 != null)
        {
            // Field 1192 with wire type 2 gives tag 9538 (1192*8+2), written as the varint bytes
            // 0xC2 0x4A before the length prefix of the CGUnequipItemAllReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1192, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken229 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue229, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken229, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReceiveNpcAlbumRewardReqPacket castedValue230 = obj as M2Share.Packet.CGPacket.CGReceiveNpcAlbumRewardReqPacket;
        if (castedValue230 != null)
        {
            // Tag 9618 = 1202*8+2 goes out as 0x92 0x4B: the low seven bits 0x12 with the
            // continuation bit set, then 9618 >> 7 = 0x4B.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1202, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken230 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue230, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken230, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGTownBattleHistoryReqPacket castedValue231 = obj as M2Share.Packet.CGPacket.CGTownBattleHistoryReqPacket;
        if (castedValue231 != null)
        {
            // CGTownBattleHistoryReqPacket is marked by field 1204, whose header is tag 9634, two
            // bytes 0xA2 0x4B, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1204, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken231 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue231, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken231, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket castedValue232 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchCreatePartyRoomReqPacket;
        if (castedValue232 != null)
        {
            // Header bytes 0xBA 0x4B are the varint of tag 9658 = 1207*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1207, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken232 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue232, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken232, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcDetermineSkillLevelReqPacket castedValue233 = obj as M2Share.Packet.CGPacket.CGNpcDetermineSkillLevelReqPacket;
        if (castedValue233 != null)
        {
            // Field 1209 with wire type 2 gives tag 9674 (1209*8+2), written as the varint bytes
            // 0xCA 0x4B before the length prefix of the CGNpcDetermineSkillLevelReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1209, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken233 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue233, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken233, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket castedValue234 = obj as M2Share.Packet.CGPacket.CGDetermineSkillLevelReqPacket;
        if (castedValue234 != null)
        {
            // Tag 9690 = 1211*8+2 goes out as 0xDA 0x4B: the low seven bits 0x5A with the
            // continuation bit set, then 9690 >> 7 = 0x4B.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1211, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken234 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue234, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken234, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket castedValue235 = obj as M2Share.Packet.CGPacket.CGBuyCoinItemReqPacket;
        if (castedValue235 != null)
        {
            // CGBuyCoinItemReqPacket is marked by field 1213, whose header is tag 9706, two bytes
            // 0xEA 0x4B, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1213, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken235 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue235, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken235, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGChangeTownSetReqPacket castedValue236 = obj as M2Share.Packet.CGPacket.CGChangeTownSetReqPacket;
        if (castedValue236 != null)
        {
            // Header bytes 0x92 0x4C are the varint of tag 9746 = 1218*8+2; the body written by
            // the typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1218, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken236 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue236, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken236, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUpdateGreetingMessageReqPacket castedValue237 = obj as M2Share.Packet.CGPacket.CGUpdateGreetingMessageReqPacket;
        if (castedValue237 != null)
        {
            // Field 1220 with wire type 2 gives tag 9762 (1220*8+2), written as the varint bytes
            // 0xA2 0x4C before the length prefix of the CGUpdateGreetingMessageReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1220, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken237 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue237, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken237, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket castedValue238 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchInvitePartyRoomReqPacket;
        if (castedValue238 != null)
        {
            // Tag 9778 = 1222*8+2 goes out as 0xB2 0x4C: the low seven bits 0x32 with the
            // continuation bit set, then 9778 >> 7 = 0x4C.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1222, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken238 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue238, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken238, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGInvenItemDetailInfoReqPacket castedValue239 = obj as M2Share.Packet.CGPacket.CGInvenItemDetailInfoReqPacket;
        if (castedValue239 != null)
        {
            // CGInvenItemDetailInfoReqPacket is marked by field 1224, whose header is tag 9794,
            // two bytes 0xC2 0x4C, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1224, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken239 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue239, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken239, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGItemBreakLimitReqPacket castedValue240 = obj as M2Share.Packet.CGPacket.CGItemBreakLimitReqPacket;
        if (castedValue240 != null)
        {
            // Header bytes 0xFA 0x4C are the varint of tag 9850 = 1231*8+2; changing 1231 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1231, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken240 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue240, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken240, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGEraseBuildingReqPacket castedValue241 = obj as M2Share.Packet.CGPacket.CGEraseBuildingReqPacket;
        if (castedValue241 != null)
        {
            // Field 1234 with wire type 2 gives tag 9874 (1234*8+2), written as the varint bytes
            // 0x92 0x4D before the length prefix of the CGEraseBuildingReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1234, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken241 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue241, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken241, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchAcceptPartyRoomReqPacket castedValue242 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchAcceptPartyRoomReqPacket;
        if (castedValue242 != null)
        {
            // Tag 9906 = 1238*8+2 goes out as 0xB2 0x4D: the low seven bits 0x32 with the
            // continuation bit set, then 9906 >> 7 = 0x4D.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1238, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken242 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue242, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken242, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReceiveManyRewardReqPacket castedValue243 = obj as M2Share.Packet.CGPacket.CGReceiveManyRewardReqPacket;
        if (castedValue243 != null)
        {
            // CGReceiveManyRewardReqPacket is marked by field 1242, whose header is tag 9938, two
            // bytes 0xD2 0x4D, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1242, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken243 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue243, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken243, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCheckExpiredTownSetReqPacket castedValue244 = obj as M2Share.Packet.CGPacket.CGCheckExpiredTownSetReqPacket;
        if (castedValue244 != null)
        {
            // Header bytes 0xEA 0x4D are the varint of tag 9962 = 1245*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1245, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken244 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue244, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken244, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCheckHonorTitleExpireReqPacket castedValue245 = obj as M2Share.Packet.CGPacket.CGCheckHonorTitleExpireReqPacket;
        if (castedValue245 != null)
        {
            // Field 1247 with wire type 2 gives tag 9978 (1247*8+2), written as the varint bytes
            // 0xFA 0x4D before the length prefix of the CGCheckHonorTitleExpireReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1247, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken245 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue245, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken245, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGStartRankRobReqPacket castedValue246 = obj as M2Share.Packet.CGPacket.CGStartRankRobReqPacket;
        if (castedValue246 != null)
        {
            // Tag 10002 = 1250*8+2 goes out as 0x92 0x4E: the low seven bits 0x12 with the
            // continuation bit set, then 10002 >> 7 = 0x4E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1250, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken246 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue246, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken246, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGAbyssalInfoReqPacket castedValue247 = obj as M2Share.Packet.CGPacket.CGAbyssalInfoReqPacket;
        if (castedValue247 != null)
        {
            // CGAbyssalInfoReqPacket is marked by field 1252, whose header is tag 10018, two bytes
            // 0xA2 0x4E, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1252, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken247 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue247, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken247, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRankRobRankListReqPacket castedValue248 = obj as M2Share.Packet.CGPacket.CGRankRobRankListReqPacket;
        if (castedValue248 != null)
        {
            // Header bytes 0xCA 0x4E are the varint of tag 10058 = 1257*8+2; a reader has to map
            // field 1257 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1257, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken248 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue248, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken248, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket castedValue249 = obj as M2Share.Packet.CGPacket.CGRankRobMyRankReqPacket;
        if (castedValue249 != null)
        {
            // Field 1258 with wire type 2 gives tag 10066 (1258*8+2), written as the varint bytes
            // 0xD2 0x4E before the length prefix of the CGRankRobMyRankReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1258, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken249 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue249, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken249, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket castedValue250 = obj as M2Share.Packet.CGPacket.CGGiveAllFriendShipPointReqPacket;
        if (castedValue250 != null)
        {
            // Tag 10074 = 1259*8+2 goes out as 0xDA 0x4E: the low seven bits 0x5A with the
            // continuation bit set, then 10074 >> 7 = 0x4E.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1259, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken250 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue250, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken250, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGCashMapInfoReqPacket castedValue251 = obj as M2Share.Packet.CGPacket.CGCashMapInfoReqPacket;
        if (castedValue251 != null)
        {
            // CGCashMapInfoReqPacket is marked by field 1264, whose header is tag 10114, two bytes
            // 0x82 0x4F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1264, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken251 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue251, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken251, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket castedValue252 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchPartyReadyReqPacket;
        if (castedValue252 != null)
        {
            // Header bytes 0x92 0x4F are the varint of tag 10130 = 1266*8+2; no other branch in
            // this chain uses 1266.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1266, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken252 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue252, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken252, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGResetTimeCountDataReqPacket castedValue253 = obj as M2Share.Packet.CGPacket.CGResetTimeCountDataReqPacket;
        if (castedValue253 != null)
        {
            // Field 1269 with wire type 2 gives tag 10154 (1269*8+2), written as the varint bytes
            // 0xAA 0x4F before the length prefix of the CGResetTimeCountDataReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1269, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken253 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue253, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken253, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket castedValue254 = obj as M2Share.Packet.CGPacket.CGWorldBossInfoReqPacket;
        if (castedValue254 != null)
        {
            // Tag 10186 = 1273*8+2 goes out as 0xCA 0x4F: the low seven bits 0x4A with the
            // continuation bit set, then 10186 >> 7 = 0x4F.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1273, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken254 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue254, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken254, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket castedValue255 = obj as M2Share.Packet.CGPacket.CGNpcUndoBreakLimitReqPacket;
        if (castedValue255 != null)
        {
            // CGNpcUndoBreakLimitReqPacket is marked by field 1276, whose header is tag 10210, two
            // bytes 0xE2 0x4F, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1276, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken255 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue255, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken255, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcComposeReqPacket castedValue256 = obj as M2Share.Packet.CGPacket.CGNpcComposeReqPacket;
        if (castedValue256 != null)
        {
            // Header bytes 0xF2 0x4F are the varint of tag 10226 = 1278*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1278, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken256 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue256, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken256, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket castedValue257 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchPartyKickUserReqPacket;
        if (castedValue257 != null)
        {
            // Field 1283 with wire type 2 gives tag 10266 (1283*8+2), written as the varint bytes
            // 0x9A 0x50 before the length prefix of the CGRealtimeMatchPartyKickUserReqPacket
            // body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1283, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken257 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue257, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken257, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket castedValue258 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchExitPartyReqPacket;
        if (castedValue258 != null)
        {
            // Tag 10290 = 1286*8+2 goes out as 0xB2 0x50: the low seven bits 0x32 with the
            // continuation bit set, then 10290 >> 7 = 0x50.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1286, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken258 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue258, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken258, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket castedValue259 = obj as M2Share.Packet.CGPacket.CGRealtimeMatchPartyInviteListReqPacket;
        if (castedValue259 != null)
        {
            // CGRealtimeMatchPartyInviteListReqPacket is marked by field 1288, whose header is tag
            // 10306, two bytes 0xC2 0x50, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1288, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken259 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue259, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken259, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGetTargetListRankRobReqPacket castedValue260 = obj as M2Share.Packet.CGPacket.CGGetTargetListRankRobReqPacket;
        if (castedValue260 != null)
        {
            // Header bytes 0xF2 0x50 are the varint of tag 10354 = 1294*8+2; the body written by
            // the typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1294, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken260 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue260, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken260, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket castedValue261 = obj as M2Share.Packet.CGPacket.CGMidnightDailyUpdateReqPacket;
        if (castedValue261 != null)
        {
            // Field 1298 with wire type 2 gives tag 10386 (1298*8+2), written as the varint bytes
            // 0x92 0x51 before the length prefix of the CGMidnightDailyUpdateReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1298, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken261 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue261, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken261, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket castedValue262 = obj as M2Share.Packet.CGPacket.CGSearchWhisperUserReqPacket;
        if (castedValue262 != null)
        {
            // Tag 10410 = 1301*8+2 goes out as 0xAA 0x51: the low seven bits 0x2A with the
            // continuation bit set, then 10410 >> 7 = 0x51.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1301, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken262 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue262, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken262, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGetMyBestRankReqPacket castedValue263 = obj as M2Share.Packet.CGPacket.CGGetMyBestRankReqPacket;
        if (castedValue263 != null)
        {
            // CGGetMyBestRankReqPacket is marked by field 1303, whose header is tag 10426, two
            // bytes 0xBA 0x51, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1303, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken263 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue263, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken263, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket castedValue264 = obj as M2Share.Packet.CGPacket.CGUseBingoPickTicketReqPacket;
        if (castedValue264 != null)
        {
            // Header bytes 0xD2 0x51 are the varint of tag 10450 = 1306*8+2; changing 1306 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1306, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken264 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue264, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken264, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBingoRewardReqPacket castedValue265 = obj as M2Share.Packet.CGPacket.CGBingoRewardReqPacket;
        if (castedValue265 != null)
        {
            // Field 1308 with wire type 2 gives tag 10466 (1308*8+2), written as the varint bytes
            // 0xE2 0x51 before the length prefix of the CGBingoRewardReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1308, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken265 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue265, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken265, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGBingoEventDataReqPacket castedValue266 = obj as M2Share.Packet.CGPacket.CGBingoEventDataReqPacket;
        if (castedValue266 != null)
        {
            // Tag 10482 = 1310*8+2 goes out as 0xF2 0x51: the low seven bits 0x72 with the
            // continuation bit set, then 10482 >> 7 = 0x51.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1310, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken266 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue266, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken266, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRequestBingoQuestListReqPacket castedValue267 = obj as M2Share.Packet.CGPacket.CGRequestBingoQuestListReqPacket;
        if (castedValue267 != null)
        {
            // CGRequestBingoQuestListReqPacket is marked by field 1312, whose header is tag 10498,
            // two bytes 0x82 0x52, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1312, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken267 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue267, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken267, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGNpcExchangeReqPacket castedValue268 = obj as M2Share.Packet.CGPacket.CGNpcExchangeReqPacket;
        if (castedValue268 != null)
        {
            // Header bytes 0x8A 0x52 are the varint of tag 10506 = 1313*8+2; the nested length and
            // body follow them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1313, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken268 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue268, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken268, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevelopDonateReqPacket castedValue269 = obj as M2Share.Packet.CGPacket.CGDevelopDonateReqPacket;
        if (castedValue269 != null)
        {
            // Field 1315 with wire type 2 gives tag 10522 (1315*8+2), written as the varint bytes
            // 0x9A 0x52 before the length prefix of the CGDevelopDonateReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1315, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken269 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue269, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken269, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket castedValue270 = obj as M2Share.Packet.CGPacket.CGDevelopDonateResetReqPacket;
        if (castedValue270 != null)
        {
            // Tag 10538 = 1317*8+2 goes out as 0xAA 0x52: the low seven bits 0x2A with the
            // continuation bit set, then 10538 >> 7 = 0x52.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1317, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken270 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue270, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken270, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket castedValue271 = obj as M2Share.Packet.CGPacket.CGDevelopGetRewardReqPacket;
        if (castedValue271 != null)
        {
            // CGDevelopGetRewardReqPacket is marked by field 1319, whose header is tag 10554, two
            // bytes 0xBA 0x52, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1319, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken271 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue271, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken271, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket castedValue272 = obj as M2Share.Packet.CGPacket.CGDetailPcClassInfoReqPacket;
        if (castedValue272 != null)
        {
            // Header bytes 0xDA 0x52 are the varint of tag 10586 = 1323*8+2; a reader has to map
            // field 1323 back to this same class.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1323, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken272 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue272, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken272, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket castedValue273 = obj as M2Share.Packet.CGPacket.CGRefreshBingoEventDataReqPacket;
        if (castedValue273 != null)
        {
            // Field 1326 with wire type 2 gives tag 10610 (1326*8+2), written as the varint bytes
            // 0xF2 0x52 before the length prefix of the CGRefreshBingoEventDataReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1326, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken273 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue273, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken273, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGResetOutPostQuestReqPacket castedValue274 = obj as M2Share.Packet.CGPacket.CGResetOutPostQuestReqPacket;
        if (castedValue274 != null)
        {
            // Tag 10642 = 1330*8+2 goes out as 0x92 0x53: the low seven bits 0x12 with the
            // continuation bit set, then 10642 >> 7 = 0x53.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1330, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken274 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue274, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken274, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGExchangeShopBonusPointReqPacket castedValue275 = obj as M2Share.Packet.CGPacket.CGExchangeShopBonusPointReqPacket;
        if (castedValue275 != null)
        {
            // CGExchangeShopBonusPointReqPacket is marked by field 1332, whose header is tag
            // 10658, two bytes 0xA2 0x53, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1332, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken275 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue275, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken275, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket castedValue276 = obj as M2Share.Packet.CGPacket.CGReconnectChatServerInfoReqPacket;
        if (castedValue276 != null)
        {
            // Header bytes 0xBA 0x53 are the varint of tag 10682 = 1335*8+2; no other branch in
            // this chain uses 1335.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1335, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken276 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue276, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken276, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFactionQuestGetBoardReqPacket castedValue277 = obj as M2Share.Packet.CGPacket.CGFactionQuestGetBoardReqPacket;
        if (castedValue277 != null)
        {
            // Field 1339 with wire type 2 gives tag 10714 (1339*8+2), written as the varint bytes
            // 0xDA 0x53 before the length prefix of the CGFactionQuestGetBoardReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1339, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken277 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue277, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken277, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGFactionQuestGetRewardReqPacket castedValue278 = obj as M2Share.Packet.CGPacket.CGFactionQuestGetRewardReqPacket;
        if (castedValue278 != null)
        {
            // Tag 10730 = 1341*8+2 goes out as 0xEA 0x53: the low seven bits 0x6A with the
            // continuation bit set, then 10730 >> 7 = 0x53.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1341, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken278 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue278, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken278, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket castedValue279 = obj as M2Share.Packet.CGPacket.CGPhoneNumberRewardReqPacket;
        if (castedValue279 != null)
        {
            // CGPhoneNumberRewardReqPacket is marked by field 1346, whose header is tag 10770, two
            // bytes 0x92 0x54, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1346, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken279 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue279, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken279, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket castedValue280 = obj as M2Share.Packet.CGPacket.CGPhoneNumberEventDataReqPacket;
        if (castedValue280 != null)
        {
            // Header bytes 0xA2 0x54 are the varint of tag 10786 = 1348*8+2; the FootPrint field
            // comes only after this nested message closes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1348, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken280 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue280, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken280, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGPickGuildWarReqPacket castedValue281 = obj as M2Share.Packet.CGPacket.CGPickGuildWarReqPacket;
        if (castedValue281 != null)
        {
            // Field 1351 with wire type 2 gives tag 10810 (1351*8+2), written as the varint bytes
            // 0xBA 0x54 before the length prefix of the CGPickGuildWarReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1351, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken281 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue281, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken281, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWarSelectStageReqPacket castedValue282 = obj as M2Share.Packet.CGPacket.CGGuildWarSelectStageReqPacket;
        if (castedValue282 != null)
        {
            // Tag 10826 = 1353*8+2 goes out as 0xCA 0x54: the low seven bits 0x4A with the
            // continuation bit set, then 10826 >> 7 = 0x54.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1353, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken282 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue282, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken282, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket castedValue283 = obj as M2Share.Packet.CGPacket.CGGuildWarGetStageInfoReqPacket;
        if (castedValue283 != null)
        {
            // CGGuildWarGetStageInfoReqPacket is marked by field 1355, whose header is tag 10842,
            // two bytes 0xDA 0x54, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1355, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken283 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue283, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken283, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWarGetStageBoardReqPacket castedValue284 = obj as M2Share.Packet.CGPacket.CGGuildWarGetStageBoardReqPacket;
        if (castedValue284 != null)
        {
            // Header bytes 0xE2 0x54 are the varint of tag 10850 = 1356*8+2; the body written by
            // the typed overload sits right behind its length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1356, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken284 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue284, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken284, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGMemberShipInfoReqPacket castedValue285 = obj as M2Share.Packet.CGPacket.CGMemberShipInfoReqPacket;
        if (castedValue285 != null)
        {
            // Field 1359 with wire type 2 gives tag 10874 (1359*8+2), written as the varint bytes
            // 0xFA 0x54 before the length prefix of the CGMemberShipInfoReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1359, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken285 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue285, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken285, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket castedValue286 = obj as M2Share.Packet.CGPacket.CGGuildWarInfoDataReqPacket;
        if (castedValue286 != null)
        {
            // Tag 10898 = 1362*8+2 goes out as 0x92 0x55: the low seven bits 0x12 with the
            // continuation bit set, then 10898 >> 7 = 0x55.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1362, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken286 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue286, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken286, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGContentsGuideRewardReqPacket castedValue287 = obj as M2Share.Packet.CGPacket.CGContentsGuideRewardReqPacket;
        if (castedValue287 != null)
        {
            // CGContentsGuideRewardReqPacket is marked by field 1370, whose header is tag 10962,
            // two bytes 0xD2 0x55, ahead of the nested length and fields.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1370, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken287 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue287, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken287, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        M2Share.Packet.CGPacket.CGContentsGuideReqPacket castedValue288 = obj as M2Share.Packet.CGPacket.CGContentsGuideReqPacket;
        if (castedValue288 != null)
        {
            // Header bytes 0xE2 0x55 are the varint of tag 10978 = 1372*8+2; changing 1372 would
            // change these bytes for every packet of this type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1372, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken288 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue288, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken288, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        // Last subtype test in the chain. The field numbers above rise from 535 to 1377 with none
        // repeated, so a new subtype can take any unused number, provided it sits above any listed
        // type it derives from.
        M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket castedValue289 = obj as M2Share.Packet.CGPacket.CGEpicHeroRewardReqPacket;
        if (castedValue289 != null)
        {
            // Field 1377 with wire type 2 gives tag 11018 (1377*8+2), written as the varint bytes
            // 0x8A 0x56 before the length prefix of the CGEpicHeroRewardReqPacket body.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1377, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken writerToken289 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(castedValue289, dest);
            ProtoBuf.ProtoWriter.EndSubItem(writerToken289, dest);
            WriteFootPrint(obj, dest);
            return;
        }
        // Reached only when no cast above passed. An instance of exactly TraceablePacketBase skips
        // the throw and is written as a bare outer message. Any other runtime type has no subtype
        // field in this method and is handed to ThrowUnexpectedSubtype instead.
        if (obj.GetType() != typeof(SytaVia.TraceablePacketBase))
        {
            // ThrowUnexpectedSubtype is given the expected base type and the actual type and
            // raises an error for the mismatch, so a subtype missing from the chain above stops
            // here instead of being written without its own fields.
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SytaVia.TraceablePacketBase), obj.GetType());
        }
        // For an exact TraceablePacketBase the footprint is the whole payload; when FootPrint is 0
        // nothing at all is written and the outer message is empty.
        WriteFootPrint(obj, dest);
    }

    /// <summary>
    /// Writes the one base-class field shared by every branch of Write. Its field number 1 cannot
    /// clash with any subtype field, since those all lie between 535 and 1377.
    /// </summary>
    private static void WriteFootPrint(SytaVia.TraceablePacketBase obj, ProtoBuf.ProtoWriter dest)
    {
        long footPrint = obj.FootPrint;
        // Zero is treated as the default and left out, so field 1 appears only for a non-zero
        // FootPrint. Reading back 0 therefore depends on the reader leaving an absent field 1 at
        // 0.
        if (footPrint != 0)
        {
            // Field 1 with wire type Variant (0) gives tag 1*8+0 = 8, which fits in the single
            // byte 0x08.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // WriteInt64 with a Variant header writes a plain two's-complement varint, not zigzag.
            // FootPrint 300 becomes 0xAC 0x02, so the whole field is 08 AC 02, while any negative
            // value takes the full ten varint bytes.
            ProtoBuf.ProtoWriter.WriteInt64(footPrint, dest);
        }
    }
}
