/*
 * Protobuf record of a phone number and country code entered for an event, with its update time.
 */
using System;
using ProtoBuf;

namespace SytaVia
{    
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class PhoneNumberUserData
	{
		public int EventId;
		public string PhoneNumber;
        public int CountryCode;
		public DateTime UpdateTime;
	}}
