/*
 * Builds the client view of a whisper partner and their messages. One constructor copies the
 * partner's info and turns the server's history into ChatMessageData sorted with the player's
 * comparison. The other copies only the info and starts with an empty list. Later messages are
 * appended as they arrive.
 */
using System;
using System.Collections.Generic;
using SytaVia;


namespace M2Client
{
    public class ChatWhisperData
    {
        public long PcDbId { get; private set; }
        public string Name { get; private set; }
        public int ClassId { get; private set; }
        public short Level { get; private set; }
        public string GuildName { get; private set; }
        public Faction Faction { get; private set; }
        public short VipLevel { get; private set; }
        public AdminLevel AdminInfo { get; private set; }
        public List<ChatMessageData> MessageList { get; private set; }

        public ChatWhisperData(WhisperChatUserData whisperData)
        {
            PcDbId = whisperData.WhisperChatUserInfo.SenderPcId;
            Name = whisperData.WhisperChatUserInfo.Sender;
            ClassId = whisperData.WhisperChatUserInfo.ClassId;
            Level = whisperData.WhisperChatUserInfo.Level;
            GuildName = whisperData.WhisperChatUserInfo.GuildName;
            Faction = whisperData.WhisperChatUserInfo.Faction;
            VipLevel = whisperData.WhisperChatUserInfo.VipLevel;
            AdminInfo = whisperData.WhisperChatUserInfo.AdminInfo;
            MessageList = new List<ChatMessageData>();

            if (whisperData.WhisperChatDataList != null && whisperData.WhisperChatDataList.Count > 0)
            {
                for (int i = 0; i < whisperData.WhisperChatDataList.Count; i++)
                {
                    WhisperChatData chatData = whisperData.WhisperChatDataList[i];
                    // Every history entry is given the partner's name here; ChatMessageData swaps
                    // in the local player's name when the entry's PcId is the player's own.
                    MessageList.Add(new ChatMessageData(chatData.PcId, Name, chatData.Message, chatData.Time));
                }

                // Only the initial history is sorted; AddMessage appends without sorting again.
                MessageList.Sort(Player.Instance.GetChatMessageComparisonById(ChatSortType.ID_SORTTYPE_DESC));
            }
        }

        public ChatWhisperData(WhisperChatUserInfo whisperData)
        {
            PcDbId = whisperData.SenderPcId;
            Name = whisperData.Sender;
            ClassId = whisperData.ClassId;
            Level = whisperData.Level;
            GuildName = whisperData.GuildName;
            Faction = whisperData.Faction;
            VipLevel = whisperData.VipLevel;
            AdminInfo = whisperData.AdminInfo;
            MessageList = new List<ChatMessageData>();
        }

        /// <summary>
        /// Empties the messages but keeps the partner's info.
        /// </summary>
        public void ClearMessage()
        {
            MessageList.Clear();
        }

        public void AddMessage(ChatMessageData messageData)
        {
            MessageList.Add(messageData);
        }

        public ChatMessageData GetLastMessageData()
        {
            if (MessageList != null && MessageList.Count > 0)
            {
                // Returns the last entry of the list, which after AddMessage is the most recently
                // appended one; returns null on an empty list.
                return MessageList[MessageList.Count - 1];
            }

            return null;
        }
    }

    public class ChatMessageData
    {
        public long PcDbId { get; private set; }
        public string Name { get; private set; }
        public string Message { get; private set; }
        public DateTime MessageTime { get; private set; }

        /// <summary>
        /// msg and time are stored as given; only the name can differ from the argument.
        /// </summary>
        public ChatMessageData(long pcDbId, string name, string msg, DateTime time)
        {
            PcDbId = pcDbId;
            Message = msg;
            MessageTime = time;

            // Reads Player.Instance, so the player must be set up before any message is created.
            if (Player.Instance.PcDbId == PcDbId)
            {
                Name = Player.Instance.Name;
            }
            else
            {
                Name = name;
            }
        }
    }

}
