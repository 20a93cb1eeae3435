/*
 * Role list query result: an error code and message plus a user role list, initially empty.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICRoleListResult
	{
		public ContentsErrorCode ErrorCode;
		public String ErrorMessage;
		public List<UserRoleListInfo> UserRoleList = new List<UserRoleListInfo>();


	}
}
