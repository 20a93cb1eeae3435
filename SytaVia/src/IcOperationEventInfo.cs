/*
 * Operation event definition: title, contents, label, background image and height, link URL, time
 * window, sort order, menu type, begin and end stage ids, and an event entry list that starts
 * empty.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICOperationEventInfo
	{
		public int Id;
		public String Title;
		public String Contents;
		public OperationEventLabelType Label;
		public String BgImage;
		public int ImageHeight;
		public String LinkUrl;
		public DateTime StartTime;
		public DateTime EndTime;
		public byte SortIndex;
		public OperationEventMenuType EventMenuType;
		public int BeginStageId;
		public int EndStageId;
		public List<OperationEventInfo> EventInfoList = new List<OperationEventInfo>();
	}
}
