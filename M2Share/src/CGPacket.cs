using ProtoBuf;
using ProtoBuf.Meta;
using SytaVia; using M2Share.Packet.CGPacket;
#if false // These packet classes stand in M2SharePacket too; that copy matches the serializers and the client.

    // Packet Classes
    #region Protocol CG_Login_Ans
    public sealed class GCLoginAnsPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
     
        /// <summary>
        /// Raw Data: Additional_Login_Bonus_Week_Data
        /// </summary>
        public SytaVia.LoginBonusWeekData AdditionalLoginBonusWeekData = null;

        /// <summary>
        /// Raw Data: Announcement_Message_Data_List
        /// </summary>
        public System.Collections.Generic.List<SytaVia.AnnouncementMessageData> AnnouncementMessageDataList = null;

        /// <summary>
        /// Raw Data: Ap_Recovery_Count
        /// </summary>
        public int ApRecoveryCount = 0;

        /// <summary>
        /// Raw Data: Boot_Up_Type
        /// </summary>
        public SytaVia.ServerBootUpType BootUpType = SytaVia.ServerBootUpType.NORMAL;

        /// <summary>
        /// Raw Data: Changed_Game_Config
        /// </summary>
        public System.Collections.Generic.List<SytaVia.SharedConfigInfo> ChangedGameConfig = null;

        /// <summary>
        /// Raw Data: End_Return_Player_Check_Time
        /// </summary>
        public System.DateTime EndReturnPlayerCheckTime = new System.DateTime(0, System.DateTimeKind.Unspecified);

        /// <summary>
        /// Raw Data: Error_Code
        /// </summary>
        public SytaVia.ContentsErrorCode ErrorCode = SytaVia.ContentsErrorCode.SUCCESS;

        /// <summary>
        /// Raw Data: Group_Name
        /// </summary>
        public string GroupName = "";

        /// <summary>
        /// Raw Data: Is_Start_Outpost
        /// </summary>
        public bool IsStartOutpost = false;

        /// <summary>
        /// Raw Data: Key
        /// </summary>
        public string Key = "";

        /// <summary>
        /// Raw Data: Login_Bonus_Data
        /// </summary>
        public SytaVia.LoginBonusData LoginBonusData = null;

        /// <summary>
        /// Raw Data: Login_Bonus_Week_Data
        /// </summary>
        public SytaVia.LoginBonusWeekData LoginBonusWeekData = null;

        /// <summary>
        /// Raw Data: Maintenance_End_Time
        /// </summary>
        public string MaintenanceEndTime = "";

        /// <summary>
        /// Raw Data: Maintenance_Message
        /// </summary>
        public string MaintenanceMessage = "";

        /// <summary>
        /// Raw Data: New_Player_Check_Time
        /// </summary>
        public System.DateTime NewPlayerCheckTime = new System.DateTime(0, System.DateTimeKind.Unspecified);

        /// <summary>
        /// Raw Data: Reconnect_Otp
        /// </summary>
        public long ReconnectOtp = 0;

        /// <summary>
        /// Raw Data: Standard_Time
        /// </summary>
        public System.DateTime StandardTime = new System.DateTime(0, System.DateTimeKind.Unspecified);

        /// <summary>
        /// Raw Data: User_Data
        /// </summary>
        public SytaVia.UserCommonData UserData = null;

        /// <summary>
        /// Raw Data: User_Id
        /// </summary>
        public long UserId = 0;

        /// <summary>
        /// Raw Data: Utc_Gap_Hour
        /// </summary>
        public int UtcGapHour = 0;

        /// <summary>
        /// Raw Data: Vendor_Id
        /// </summary>
        public string VendorId = "";
    #pragma warning restore 169
    
    }
    #endregion
    
    #region Protocol CG_ReconnectOtp_Ans 
    /// <summary>
    /// Reply to a reconnect request carrying the result, maintenance details and the next reconnect
    /// token. Field numbers 1 to 7 follow declaration order in the Write and Read below.
    /// </summary>
    public sealed class GCReconnectAnsPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
 
        /// <summary>
        /// Raw Data: Error_Code
        /// </summary>
        public SytaVia.ContentsErrorCode ErrorCode = SytaVia.ContentsErrorCode.SUCCESS;

        /// <summary>
        /// Raw Data: Group_Name
        /// </summary>
        public string GroupName = "";

        /// <summary>
        /// Raw Data: Maintenance_End_Time
        /// </summary>
        public string MaintenanceEndTime = "";

        /// <summary>
        /// Raw Data: Maintenance_Message
        /// </summary>
        public string MaintenanceMessage = "";

        /// <summary>
        /// Raw Data: New_Reconnect_Otp
        /// </summary>
        public long NewReconnectOtp = 0;

        /// <summary>
        /// Raw Data: Standard_Time
        /// </summary>
        public System.DateTime StandardTime = new System.DateTime(0, System.DateTimeKind.Unspecified);

        /// <summary>
        /// Raw Data: Success
        /// </summary>
        public bool Success = false;
    #pragma warning restore 169
    
    }
    #endregion
    
    #region Protocol CG_Login_Data_Req 
    /// <summary>
    /// Request for login data. Revision is its only field and is omitted from the wire when 0.
    /// </summary>
    public sealed class CGLoginDataReqPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
 
        /// <summary>
        /// Raw Data: Revision
        /// </summary>
        public int Revision = 0;
    #pragma warning restore 169
    
    }
    #endregion
    
    #region Protocol CG_Login_Data_Ans 
    /// <summary>
    /// Reply giving page totals. Each value is ushort in memory but travels as a varint.
    /// </summary>
    public sealed class GCLoginDataAnsPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
 
        /// <summary>
        /// Raw Data: Total_Equip_Item_Page
        /// </summary>
        public ushort TotalEquipItemPage = 0;

        /// <summary>
        /// Raw Data: Total_Npc_Page
        /// </summary>
        public ushort TotalNpcPage = 0;

        /// <summary>
        /// Raw Data: Total_Npc_Storage_Page
        /// </summary>
        public ushort TotalNpcStoragePage = 0;
    #pragma warning restore 169
    
    }
    #endregion
    
    #region Protocol CG_History_Data_Req 
    /// <summary>
    /// Request with no fields. Its serialized body is always empty.
    /// </summary>
    public sealed class CGHistoryDataReqPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
     
	}
    #endregion
    
    #region Protocol CG_History_Data_Ans 
    /// <summary>
    /// Reply carrying three history lists. A null list and an empty list both serialize to nothing
    /// and read back as null.
    /// </summary>
    public sealed class GCHistoryDataAnsPacket : IPacket, ISerializable 
    { 
    #pragma warning disable 169
 
        /// <summary>
        /// Raw Data: Break_In_Enemy_History_List
        /// </summary>
        public System.Collections.Generic.List<SytaVia.BreakInEnemyHistory> BreakInEnemyHistoryList = null;

        /// <summary>
        /// Raw Data: Defense_History_List
        /// </summary>
        public System.Collections.Generic.List<SytaVia.TownBattleHistory> DefenseHistoryList = null;

        /// <summary>
        /// Raw Data: Stage_History_List
        /// </summary>
        public System.Collections.Generic.List<SytaVia.StageHistory> StageHistoryList = null;
    #pragma warning restore 169
    
    }
    #endregion
    // Packet Classes
 
#endif
    // Packet Serialize Classes
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel 
    { 
        #region Protocol CG_Login_Ans
        /// <summary>
        /// Rebuilds a GCLoginAnsPacket from the reader. Fields can arrive in any order and more
        /// than once. A passed-in instance is merged into, not replaced. The return value is never
        /// null: an empty body still produces a packet holding its field defaults.
        /// </summary>
        private static GCLoginAnsPacket Read(GCLoginAnsPacket __instance, ProtoBuf.ProtoReader source) { 
             int num; 
             // ReadFieldHeader returns 0 at the end of the current message or sub-item, so this
             // loop stops at the message boundary and never at the end of the whole stream.
             while ((num = source.ReadFieldHeader())>0) 
              { 
                  if(num == 1) // Additional_Login_Bonus_Week_Data
                  {         
                      // The instance is created lazily, inside the branch that first needs it.
                      // NoteObject must run right after construction, before any nested read, so
                      // the reader can track this object for the rest of the read.
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      // The current value is handed to the nested Read, so a repeated occurrence
                      // of field 1 merges into the object already read rather than starting a new
                      // one.
                      var value = __instance.AdditionalLoginBonusWeekData;
                      // StartSubItem and EndSubItem must stay paired around the nested Read. They
                      // bound the length-prefixed payload, and a missing EndSubItem leaves the
                      // reader misaligned for every later field.
                      var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                      var result = Read(value, source);
                      ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                      value = result;
                          // The field is assigned only when the nested read returned an object. A
                          // null result leaves the earlier value, or the null default, in place.
                          if (value != null) {
                              __instance.AdditionalLoginBonusWeekData = value;
                          }
                      continue;
                  }
                  if(num == 2) // Announcement_Message_Data_List
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      // A repeated field has no wrapper on the wire. Each element is its own entry
                      // under field 2. An existing list is appended to, so elements from several
                      // runs of the field accumulate.
                      var value   = __instance.AnnouncementMessageDataList;
                      // origVal records whether the list was newly created, so the field is
                      // assigned only in that case.
                      var origVal = value;
                      if (value == null) {
                          value = new System.Collections.Generic.List<SytaVia.AnnouncementMessageData>();
                      }
                      // The field number is captured before the loop because TryReadFieldHeader
                      // must compare each following header against this exact number.
                      var fieldNum = source.FieldNumber;
                      // A do/while is used because the header that led into this branch has
                      // already been read for the first element. TryReadFieldHeader then consumes
                      // only headers that repeat field 2 back to back. Any other header is left
                      // for the outer loop.
                      do {
                          var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                          // Each element is read into a fresh object (null seed), so no element
                          // shares state with another.
                          var item = Read((SytaVia.AnnouncementMessageData) null, source);
                          ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                          value.Add(item);
                      } while (source.TryReadFieldHeader(fieldNum));
                      if (origVal != value) {
                          __instance.AnnouncementMessageDataList = value;
                      }
                      continue;
                  }
                  if(num == 3) // Ap_Recovery_Count
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// Varint fields overwrite unconditionally. If the field appears twice, the last value wins.
var value = source.ReadInt32();
                          __instance.ApRecoveryCount = value;
                          continue;
                  }
                  if(num == 4) // Boot_Up_Type
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// The enum travels as a raw Int32 and is cast without a range check. A number with no named member
// is stored as is.
var value = (SytaVia.ServerBootUpType)source.ReadInt32();
                          __instance.BootUpType = value;
                          continue;
                  }
                  if(num == 5) // Changed_Game_Config
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      var value   = __instance.ChangedGameConfig;
                      var origVal = value;
                      if (value == null) {
                          value = new System.Collections.Generic.List<SytaVia.SharedConfigInfo>();
                      }
                      var fieldNum = source.FieldNumber;
                      do {
                          var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                          var item = Read((SytaVia.SharedConfigInfo) null, source);
                          ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                          value.Add(item);
                      } while (source.TryReadFieldHeader(fieldNum));
                      if (origVal != value) {
                          __instance.ChangedGameConfig = value;
                      }
                      continue;
                  }
                  if(num == 6) // End_Return_Player_Check_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// BclHelpers reads the protobuf-net DateTime sub-message. A packet with no field 6 keeps the
// default of 0 ticks, Kind Unspecified.
var value = ProtoBuf.BclHelpers.ReadDateTime(source);
                          __instance.EndReturnPlayerCheckTime = value;
                          continue;
                  }
                  if(num == 7) // Error_Code
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = (SytaVia.ContentsErrorCode)source.ReadInt32();
                          __instance.ErrorCode = value;
                          continue;
                  }
                  if(num == 8) // Group_Name
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// The null check keeps the "" default if the reader yields null, so GroupName is never null after
// a read.
var value = source.ReadString();
                          if (value != null) {
                              __instance.GroupName = value;
                          }
                          continue;
                  }
                  if(num == 9) // Is_Start_Outpost
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadBoolean();
                          __instance.IsStartOutpost = value;
                          continue;
                  }
                  if(num == 10) // Key
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.Key = value;
                          }
                          continue;
                  }
                  if(num == 11) // Login_Bonus_Data
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      var value = __instance.LoginBonusData;
                      var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                      var result = Read(value, source);
                      ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                      value = result;
                          if (value != null) {
                              __instance.LoginBonusData = value;
                          }
                      continue;
                  }
                  if(num == 12) // Login_Bonus_Week_Data
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      var value = __instance.LoginBonusWeekData;
                      var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                      var result = Read(value, source);
                      ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                      value = result;
                          if (value != null) {
                              __instance.LoginBonusWeekData = value;
                          }
                      continue;
                  }
                  if(num == 13) // Maintenance_End_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.MaintenanceEndTime = value;
                          }
                          continue;
                  }
                  if(num == 14) // Maintenance_Message
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.MaintenanceMessage = value;
                          }
                          continue;
                  }
                  if(num == 15) // New_Player_Check_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = ProtoBuf.BclHelpers.ReadDateTime(source);
                          __instance.NewPlayerCheckTime = value;
                          continue;
                  }
                  if(num == 16) // Reconnect_Otp
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// Field 16 is the first field whose tag needs two bytes: (16 << 3) | 0 = 128, written as the
// varint 0x80 0x01.
var value = source.ReadInt64();
                          __instance.ReconnectOtp = value;
                          continue;
                  }
                  if(num == 17) // Standard_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = ProtoBuf.BclHelpers.ReadDateTime(source);
                          __instance.StandardTime = value;
                          continue;
                  }
                  if(num == 18) // User_Data
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      var value = __instance.UserData;
                      var propSubItem = ProtoBuf.ProtoReader.StartSubItem(source);
                      var result = Read(value, source);
                      ProtoBuf.ProtoReader.EndSubItem(propSubItem, source);
                      value = result;
                          if (value != null) {
                              __instance.UserData = value;
                          }
                      continue;
                  }
                  if(num == 19) // User_Id
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadInt64();
                          __instance.UserId = value;
                          continue;
                  }
                  if(num == 20) // Utc_Gap_Hour
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadInt32();
                          __instance.UtcGapHour = value;
                          continue;
                  }
                  if(num == 21) // Vendor_Id
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.VendorId = value;
                          }
                          continue;
                  }
                  // Unknown field numbers are skipped by wire type instead of failing, so a sender
                  // with extra fields can still be read.
                  if(__instance == null) { 
                      __instance = new GCLoginAnsPacket();
                      ProtoBuf.ProtoReader.NoteObject(__instance, source);
                  } 
                  source.SkipField();
              } 
              // Covers an empty body, where the loop never ran and no branch created the instance.
              if(__instance == null) { 
                  __instance = new GCLoginAnsPacket();
                  ProtoBuf.ProtoReader.NoteObject(__instance, source);
              } 
              
            return __instance; 
        } 
        #endregion
        
        #region Protocol CG_ReconnectOtp_Ans
        /// <summary>
        /// Writes only the fields that differ from their defaults, with these exceptions: strings
        /// are written whenever they are not null, so "" is still sent, and StandardTime is always
        /// sent.
        /// </summary>
        private static void Write(GCReconnectAnsPacket obj, ProtoBuf.ProtoWriter dest) { 
             //check to see if its a subtype type 
             if(obj.GetType()!= typeof(GCReconnectAnsPacket)) { 
                 TypeModel.ThrowUnexpectedSubtype(typeof(GCReconnectAnsPacket), obj.GetType()); 
             } 
             
            // SUCCESS is the reader's default, so omitting it still round-trips to SUCCESS.
            if (obj.ErrorCode != SytaVia.ContentsErrorCode.SUCCESS) {
                // Tag byte = (1 << 3) | Varint(0) = 8.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32((int)obj.ErrorCode, dest);
            }
        
            // This tests for null, not for "". An empty string costs two bytes (tag 18, length 0)
            // and reads back as "".
            if (obj.GroupName != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(obj.GroupName, dest);
            }
        
            if (obj.MaintenanceEndTime != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(obj.MaintenanceEndTime, dest);
            }
        
            if (obj.MaintenanceMessage != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(obj.MaintenanceMessage, dest);
            }
        
            // A zero token is omitted. The reader's default of 0 restores it.
            if (obj.NewReconnectOtp != 0) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt64(obj.NewReconnectOtp, dest);
            }
        
            
            // No default check here. StandardTime is sent even at 0 ticks. Its tag is (6 << 3) |
            // String(2) = 50, followed by the length-prefixed DateTime sub-message.
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoBuf.BclHelpers.WriteDateTime(obj.StandardTime, dest);
            
            // false is the default and is never written. Only true costs bytes: tag 56, value 1.
            if (obj.Success != false) {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(obj.Success, dest);
            }
        } 
        
        
        /// <summary>
        /// Mirror of the Write above. Field numbers here must stay equal to those in Write, or
        /// values land in the wrong members.
        /// </summary>
        private static GCReconnectAnsPacket Read(GCReconnectAnsPacket __instance, ProtoBuf.ProtoReader source) { 
             int num; 
             while ((num = source.ReadFieldHeader())>0) 
              { 
                  if(num == 1) // Error_Code
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// Unknown enum numbers are kept as raw values, with no range check.
var value = (SytaVia.ContentsErrorCode)source.ReadInt32();
                          __instance.ErrorCode = value;
                          continue;
                  }
                  if(num == 2) // Group_Name
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// A null result keeps the "" default in place.
var value = source.ReadString();
                          if (value != null) {
                              __instance.GroupName = value;
                          }
                          continue;
                  }
                  if(num == 3) // Maintenance_End_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.MaintenanceEndTime = value;
                          }
                          continue;
                  }
                  if(num == 4) // Maintenance_Message
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadString();
                          if (value != null) {
                              __instance.MaintenanceMessage = value;
                          }
                          continue;
                  }
                  if(num == 5) // New_Reconnect_Otp
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadInt64();
                          __instance.NewReconnectOtp = value;
                          continue;
                  }
                  if(num == 6) // Standard_Time
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// Reads the DateTime that Write always emits. A packet from a sender that omits it keeps 0 ticks.
var value = ProtoBuf.BclHelpers.ReadDateTime(source);
                          __instance.StandardTime = value;
                          continue;
                  }
                  if(num == 7) // Success
                  {         
                      if(__instance == null) { 
                          __instance = new GCReconnectAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadBoolean();
                          __instance.Success = value;
                          continue;
                  }
                  if(__instance == null) { 
                      __instance = new GCReconnectAnsPacket();
                      ProtoBuf.ProtoReader.NoteObject(__instance, source);
                  } 
                  // Skips unknown fields by their wire type, so newer senders stay readable.
                  source.SkipField();
              } 
              // An empty body still yields a default instance, never null.
              if(__instance == null) { 
                  __instance = new GCReconnectAnsPacket();
                  ProtoBuf.ProtoReader.NoteObject(__instance, source);
              } 
              
            return __instance; 
        } 
        #endregion
        
        
        #region Protocol CG_Login_Data_Req
        /// <summary>
        /// Revision 0 writes nothing, so the whole message body is zero bytes.
        /// </summary>
        private static void Write(CGLoginDataReqPacket obj, ProtoBuf.ProtoWriter dest) { 
             //check to see if its a subtype type 
             if(obj.GetType()!= typeof(CGLoginDataReqPacket)) { 
                 TypeModel.ThrowUnexpectedSubtype(typeof(CGLoginDataReqPacket), obj.GetType()); 
             } 
             
            if (obj.Revision != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(obj.Revision, dest);
            }
        } 
        
        
        /// <summary>
        /// Missing Revision reads as 0, matching the value Write omits.
        /// </summary>
        private static CGLoginDataReqPacket Read(CGLoginDataReqPacket __instance, ProtoBuf.ProtoReader source) { 
             int num; 
             while ((num = source.ReadFieldHeader())>0) 
              { 
                  if(num == 1) // Revision
                  {         
                      if(__instance == null) { 
                          __instance = new CGLoginDataReqPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// If field 1 repeats, the last value wins.
var value = source.ReadInt32();
                          __instance.Revision = value;
                          continue;
                  }
                  if(__instance == null) { 
                      __instance = new CGLoginDataReqPacket();
                      ProtoBuf.ProtoReader.NoteObject(__instance, source);
                  } 
                  source.SkipField();
              } 
              if(__instance == null) { 
                  __instance = new CGLoginDataReqPacket();
                  ProtoBuf.ProtoReader.NoteObject(__instance, source);
              } 
              
            return __instance; 
        } 
        #endregion
        
        #region Protocol CG_Login_Data_Ans
        /// <summary>
        /// Each page total is omitted at 0. For example, 300 is written as tag 8 then varint 0xAC
        /// 0x02.
        /// </summary>
        private static void Write(GCLoginDataAnsPacket obj, ProtoBuf.ProtoWriter dest) { 
             //check to see if its a subtype type 
             if(obj.GetType()!= typeof(GCLoginDataAnsPacket)) { 
                 TypeModel.ThrowUnexpectedSubtype(typeof(GCLoginDataAnsPacket), obj.GetType()); 
             } 
             
            // Zero is skipped because the reader's default is also 0.
            if (obj.TotalEquipItemPage != 0) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteUInt16(obj.TotalEquipItemPage, dest);
            }
        
            if (obj.TotalNpcPage != 0) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteUInt16(obj.TotalNpcPage, dest);
            }
        
            if (obj.TotalNpcStoragePage != 0) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteUInt16(obj.TotalNpcStoragePage, dest);
            }
        } 
        
        
        /// <summary>
        /// Reads the three page totals. Any absent field stays 0.
        /// </summary>
        private static GCLoginDataAnsPacket Read(GCLoginDataAnsPacket __instance, ProtoBuf.ProtoReader source) { 
             int num; 
             while ((num = source.ReadFieldHeader())>0) 
              { 
                  if(num == 1) // Total_Equip_Item_Page
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginDataAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


// ReadUInt16 narrows the varint to 16 bits. Values above 65535 cannot be held in these fields.
var value = source.ReadUInt16();
                          __instance.TotalEquipItemPage = value;
                          continue;
                  }
                  if(num == 2) // Total_Npc_Page
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginDataAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadUInt16();
                          __instance.TotalNpcPage = value;
                          continue;
                  }
                  if(num == 3) // Total_Npc_Storage_Page
                  {         
                      if(__instance == null) { 
                          __instance = new GCLoginDataAnsPacket();
                          ProtoBuf.ProtoReader.NoteObject(__instance, source);
                      } 
                      


var value = source.ReadUInt16();
                          __instance.TotalNpcStoragePage = value;
                          continue;
                  }
                  if(__instance == null) { 
                      __instance = new GCLoginDataAnsPacket();
                      ProtoBuf.ProtoReader.NoteObject(__instance, source);
                  } 
                  source.SkipField();
              } 
              if(__instance == null) { 
                  __instance = new GCLoginDataAnsPacket();
                  ProtoBuf.ProtoReader.NoteObject(__instance, source);
              } 
              
            return __instance; 
        } 
        #endregion
        
        #region Protocol CG_History_Data_Req
        /// <summary>
        /// The only work is the exact-type check, since there are no fields and the body is always
        /// empty.
        /// </summary>
        private static void Write(CGHistoryDataReqPacket obj, ProtoBuf.ProtoWriter dest) { 
             //check to see if its a subtype type 
             if(obj.GetType()!= typeof(CGHistoryDataReqPacket)) { 
                 TypeModel.ThrowUnexpectedSubtype(typeof(CGHistoryDataReqPacket), obj.GetType()); 
             } 
        } 
        
        
        /// <summary>
        /// Every field is unknown to this message and is skipped. The result always holds no data,
        /// but it is still a non-null instance.
        /// </summary>
        private static CGHistoryDataReqPacket Read(CGHistoryDataReqPacket __instance, ProtoBuf.ProtoReader source) { 
             int num; 
             while ((num = source.ReadFieldHeader())>0) 
              { 
                  if(__instance == null) { 
                      __instance = new CGHistoryDataReqPacket();
                      ProtoBuf.ProtoReader.NoteObject(__instance, source);
                  } 
                  source.SkipField();
              } 
              if(__instance == null) { 
                  __instance = new CGHistoryDataReqPacket();
                  ProtoBuf.ProtoReader.NoteObject(__instance, source);
              } 
              
            return __instance; 
        } 
        #endregion 
        
        #region Protocol CG_History_Data_Ans
        /// <summary>
        /// Each list element gets its own field header and length-prefixed sub-item, in list order.
        /// An empty list writes nothing, the same as null.
        /// </summary>
        private static void Write(GCHistoryDataAnsPacket obj, ProtoBuf.ProtoWriter dest) { 
             //check to see if its a subtype type 
             if(obj.GetType()!= typeof(GCHistoryDataAnsPacket)) { 
                 TypeModel.ThrowUnexpectedSubtype(typeof(GCHistoryDataAnsPacket), obj.GetType()); 
             } 
             
            if (obj.BreakInEnemyHistoryList != null) {
                foreach (var propValue in obj.BreakInEnemyHistoryList) {
                    // Tag (1 << 3) | String(2) = 10, repeated once per element. Three elements
                    // give three tagged entries, not one block.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // StartSubItem and EndSubItem must be paired around the element write so its
                    // length prefix is filled in correctly.
                    var propSubItem = ProtoWriter.StartSubItem(propValue, dest);
                    Write((SytaVia.SimplePcData) propValue, dest);
                    ProtoWriter.EndSubItem(propSubItem, dest);
                }
            }
        
            if (obj.DefenseHistoryList != null) {
                foreach (var propValue in obj.DefenseHistoryList) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    var propSubItem = ProtoWriter.StartSubItem(propValue, dest);
                    Write((SytaVia.SimplePcData) propValue, dest);
                    ProtoWriter.EndSubItem(propSubItem, dest);
                }
            }
        
            // Field 3 is written after fields 1 and 2. A reader can still accept the three lists
            // in any order.
            if (obj.StageHistoryList != null) {
                foreach (var propValue in obj.StageHistoryList) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    // Each StartSubItem is closed before the next header, so nested sub-items
                    // never overlap.
                    var propSubItem = ProtoWriter.StartSubItem(propValue, dest);
                    Write(propValue, dest);
                    ProtoWriter.EndSubItem(propSubItem, dest);
                }
            }
        } 
        #endregion 
    } 
