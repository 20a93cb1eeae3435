using System;
using System.Collections.Generic;


using ProtoBuf;
using ProtoBuf.Meta;



using SytaVia; using M2Share.Packet; using M2Share.Packet.CGPacket; 
using M2Share.Packet.CGPacket;
    public sealed partial class CGPacketSerializer : ProtoBuf.Meta.TypeModel
    {
        private static void Write(M2Share.Packet.CGPacket.GCChangeVendorAnsPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCChangeVendorAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCChangeVendorAnsPacket), __obj.GetType());
            }
            #endif
            
            
            SytaVia.ContentsErrorCode __ErrorCode = __obj.ErrorCode;
            if (__ErrorCode != default(SytaVia.ContentsErrorCode))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(((int)__ErrorCode), __writer);
            }
            
            
            
            SytaVia.VendorType __NewVendorType = __obj.NewVendorType;
            if (__NewVendorType != default(SytaVia.VendorType))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(((int)__NewVendorType), __writer);
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCChangeVendorAnsPacket Read(M2Share.Packet.CGPacket.GCChangeVendorAnsPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCChangeVendorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeVendorAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        SytaVia.ContentsErrorCode value = (SytaVia.ContentsErrorCode)@__reader.ReadInt32();
                        __instance.ErrorCode = value;
                        break;
                        }
                        
                    case 2:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCChangeVendorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeVendorAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        SytaVia.VendorType value = (SytaVia.VendorType)@__reader.ReadInt32();
                        __instance.NewVendorType = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCChangeVendorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeVendorAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCChangeVendorAnsPacket created = new M2Share.Packet.CGPacket.GCChangeVendorAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket), __obj.GetType());
            }
            #endif
            
            
            int __ProfileId = __obj.ProfileId;
            if (__ProfileId != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(__ProfileId, __writer);
            }
            
        }
        private static  M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket Read(M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket created = new M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        int value = @__reader.ReadInt32();
                        __instance.ProfileId = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket created = new M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket created = new M2Share.Packet.CGPacket.CGUpdateProfileImageUrlReqPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket), __obj.GetType());
            }
            #endif
            
            
            SytaVia.ContentsErrorCode __ErrorCode = __obj.ErrorCode;
            if (__ErrorCode != default(SytaVia.ContentsErrorCode))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(((int)__ErrorCode), __writer);
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket Read(M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        SytaVia.ContentsErrorCode value = (SytaVia.ContentsErrorCode)@__reader.ReadInt32();
                        __instance.ErrorCode = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateProfileImageUrlAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket Read(M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket created = new M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket created = new M2Share.Packet.CGPacket.CGUpdateServerTimeReqPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket Read(M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket created = new M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket created = new M2Share.Packet.CGPacket.CGUpdateServerTimeNontraceableReqPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket), __obj.GetType());
            }
            #endif
            
            
            System.DateTime __ServerTime = __obj.ServerTime;
            
            
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __writer);
            
            ProtoBuf.BclHelpers.WriteDateTime(__ServerTime, __writer);
            
            
            
        }
        private static  M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket Read(M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        System.DateTime value = global::ProtoBuf.BclHelpers.ReadDateTime(__reader);
                        __instance.ServerTime = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket created = new M2Share.Packet.CGPacket.GCUpdateServerTimeAnsPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCNotifyPatchPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCNotifyPatchPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCNotifyPatchPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.GCNotifyPatchPacket Read(M2Share.Packet.CGPacket.GCNotifyPatchPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCNotifyPatchPacket created = new M2Share.Packet.CGPacket.GCNotifyPatchPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCNotifyPatchPacket created = new M2Share.Packet.CGPacket.GCNotifyPatchPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket), __obj.GetType());
            }
            #endif
            
            
            System.Collections.Generic.List<SytaVia.SharedConfigInfo> __GameConfigList = __obj.GameConfigList;
            if (__GameConfigList != default(System.Collections.Generic.List<SytaVia.SharedConfigInfo>))
            {
                using (global::System.Collections.Generic.List<SytaVia.SharedConfigInfo>.Enumerator enumerator = __GameConfigList.GetEnumerator())
                {
                while (enumerator.MoveNext())
                {
                    SytaVia.SharedConfigInfo item = enumerator.Current;

                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, __writer);
				Write(item, __writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, __writer);
                }
                }
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket Read(M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket created = new M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        System.Collections.Generic.List<SytaVia.SharedConfigInfo> list = __instance.GameConfigList;
                        System.Collections.Generic.List<SytaVia.SharedConfigInfo> originalList = list;
                            if (list == default(System.Collections.Generic.List<SytaVia.SharedConfigInfo>)) {
                                list = new System.Collections.Generic.List<SytaVia.SharedConfigInfo>();
                            }
                        
                        int listFieldNumber = __reader.FieldNumber;
                        do
                        {
                            
                            System.Collections.Generic.List<SytaVia.SharedConfigInfo> target = list;
                            
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(__reader);
                            SytaVia.SharedConfigInfo item = Read(default(SytaVia.SharedConfigInfo), __reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, __reader);
                            target.Add(item);
                        }
                        while (__reader.TryReadFieldHeader(listFieldNumber));
                            originalList = (originalList == list ? null : list);
                            if (originalList != null) {
                                __instance.GameConfigList = originalList;
                            }
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket created = new M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket created = new M2Share.Packet.CGPacket.GCNotifyChangeConfigPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCSendConnectChatServerPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCSendConnectChatServerPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCSendConnectChatServerPacket), __obj.GetType());
            }
            #endif
            
            
            string __Ip = __obj.Ip;
            if (__Ip != default(string))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __writer);
                
                ProtoBuf.ProtoWriter.WriteString(__Ip, __writer);
            }
            
            
            
            string __Key = __obj.Key;
            if (__Key != default(string))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, __writer);
                
                ProtoBuf.ProtoWriter.WriteString(__Key, __writer);
            }
            
            
            
            string __Name = __obj.Name;
            if (__Name != default(string))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, __writer);
                
                ProtoBuf.ProtoWriter.WriteString(__Name, __writer);
            }
            
            
            
            int __Port = __obj.Port;
            if (__Port != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(__Port, __writer);
            }
            
            
            SytaVia.ChatChannelType __Type = __obj.Type;
            if (__Type != default(SytaVia.ChatChannelType))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt32(((int)__Type), __writer);
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCSendConnectChatServerPacket Read(M2Share.Packet.CGPacket.GCSendConnectChatServerPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        string value = @__reader.ReadString();
                        if (value != default(string))
                        {
                            __instance.Ip = value;
                        }
                        break;
                        }
                        
                    case 2:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        string value = @__reader.ReadString();
                        if (value != default(string))
                        {
                            __instance.Key = value;
                        }
                        break;
                        }
                        
                    case 3:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        string value = @__reader.ReadString();
                        if (value != default(string))
                        {
                            __instance.Name = value;
                        }
                        break;
                        }
                        
                    case 4:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        int value = @__reader.ReadInt32();
                        __instance.Port = value;
                        break;
                        }
                        
                    case 5:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        SytaVia.ChatChannelType value = (SytaVia.ChatChannelType)@__reader.ReadInt32();
                        __instance.Type = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCSendConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCSendConnectChatServerPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.CGTargetChatServerReqPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.CGTargetChatServerReqPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGTargetChatServerReqPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.CGTargetChatServerReqPacket Read(M2Share.Packet.CGPacket.CGTargetChatServerReqPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGTargetChatServerReqPacket created = new M2Share.Packet.CGPacket.CGTargetChatServerReqPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.CGTargetChatServerReqPacket created = new M2Share.Packet.CGPacket.CGTargetChatServerReqPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCDisConnectChatServerPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCDisConnectChatServerPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCDisConnectChatServerPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.GCDisConnectChatServerPacket Read(M2Share.Packet.CGPacket.GCDisConnectChatServerPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCDisConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCDisConnectChatServerPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCDisConnectChatServerPacket created = new M2Share.Packet.CGPacket.GCDisConnectChatServerPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.CGProhibitedWordListPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.CGProhibitedWordListPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.CGProhibitedWordListPacket), __obj.GetType());
            }
            #endif
            
        }
        private static  M2Share.Packet.CGPacket.CGProhibitedWordListPacket Read(M2Share.Packet.CGPacket.CGProhibitedWordListPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.CGProhibitedWordListPacket created = new M2Share.Packet.CGPacket.CGProhibitedWordListPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.CGProhibitedWordListPacket created = new M2Share.Packet.CGPacket.CGProhibitedWordListPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCProhibitedWordListPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCProhibitedWordListPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCProhibitedWordListPacket), __obj.GetType());
            }
            #endif
            
            
            System.Collections.Generic.Dictionary<string, bool> __ProhibitedWordList = __obj.ProhibitedWordList;
            if (__ProhibitedWordList != default(System.Collections.Generic.Dictionary<string, bool>))
            {
                using (global::System.Collections.Generic.Dictionary<string, bool>.Enumerator enumerator = __ProhibitedWordList.GetEnumerator())
                {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<string, bool> entry = enumerator.Current;

                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, __writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, __writer);
				Write(entry, __writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, __writer);
                }
                }
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCProhibitedWordListPacket Read(M2Share.Packet.CGPacket.GCProhibitedWordListPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCProhibitedWordListPacket created = new M2Share.Packet.CGPacket.GCProhibitedWordListPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        System.Collections.Generic.Dictionary<string, bool> dictionary = __instance.ProhibitedWordList;
                        System.Collections.Generic.Dictionary<string, bool> originalDictionary = dictionary;
                            if (dictionary == default(System.Collections.Generic.Dictionary<string, bool>)) {
                                dictionary = new System.Collections.Generic.Dictionary<string, bool>();
                            }
                        
                        int listFieldNumber = __reader.FieldNumber;
                        do
                        {
                            
                            System.Collections.Generic.Dictionary<string, bool> target = dictionary;
                            System.Collections.Generic.KeyValuePair<string, bool> emptyEntry = default(System.Collections.Generic.KeyValuePair<string, bool>);
                            
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(__reader);
                            System.Collections.Generic.KeyValuePair<string, bool>  entry = Read(emptyEntry, __reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, __reader);
                            ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, bool>>)target).Add(entry);
                        }
                        while (__reader.TryReadFieldHeader(listFieldNumber));
                            originalDictionary = (originalDictionary == dictionary ? null : dictionary);
                            if (originalDictionary != null) {
                                __instance.ProhibitedWordList = originalDictionary;
                            }
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCProhibitedWordListPacket created = new M2Share.Packet.CGPacket.GCProhibitedWordListPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCProhibitedWordListPacket created = new M2Share.Packet.CGPacket.GCProhibitedWordListPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
        
        
        private static void Write(M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket __obj, ProtoBuf.ProtoWriter __writer)
        {
            #if !NO_RUNTIME
            if (__obj.GetType() != typeof (M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket), __obj.GetType());
            }
            #endif
            
            
            long __Sequence = __obj.Sequence;
            if (__Sequence != default(long))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, __writer);
                
                ProtoBuf.ProtoWriter.WriteInt64(__Sequence, __writer);
            }
            
        }
        private static  M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket Read(M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket __instance, ProtoBuf.ProtoReader __reader)
        {
            
            int fieldNumber;
            while ((fieldNumber = __reader.ReadFieldHeader()) > 0)
            {
                
                switch ((fieldNumber))
                {
                        
                    case 1:
                        {
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket created = new M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        long value = @__reader.ReadInt64();
                        __instance.Sequence = value;
                        break;
                        }
                        
                    default:
                        {
                        
 
                            if (__instance == null) {
                                M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket created = new M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket();
                                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                                __instance = created;
                            }
                            
                        
                        __reader.SkipField();
                        break;
                        }
                }
                
            }
            if (__instance == null) {
                M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket created = new M2Share.Packet.CGPacket.GCRefreshProhibitedWordPacket();
                ProtoBuf.ProtoReader.NoteObject(created, __reader);
                __instance = created;
            }
            return __instance;
        }
    }
