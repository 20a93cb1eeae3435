/*
 * Shows the newest chat text in a small one-line or three-line box, and tapping the box opens the
 * full chat page. The chat packet handlers registered in Awake only set a dirty flag. LateUpdate
 * turns that flag into at most one UpdateMiniChat per frame, so several packets arriving in one
 * frame cause a single redraw. UpdateMiniChat always clears and hides both views first, then picks
 * one by world controller type and the MiniChatSize option. An optional disappear timer blanks the
 * text three seconds after it is shown while the battle-zone battle page is current.
 */
using UnityEngine;
using System.Linq;
using SytaVia;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using M2Client;
using M2Share.Packet.CFPacket;

public class UIChatMini : MonoBehaviour
{
    public UIPanel Panel;

    public Transform DefaultRoot;
    public Transform DefaultIconRoot;
    public Transform TownRoot;
    public Transform TownIconRoot;

    public Transform ChatRoot;
    public UIEventListener MessageListener;
    public UILabel Chat;

    public Transform ChatListRoot;
    public UIEventListener MessageListListener;
    public UILabel[] Chats;

    public UIEventListener ChatMiniListener;
    public UIIndicator ChatIndicator;

    /// <summary>
    /// When true, each redraw restarts a three-second ClearChat. A redraw outside the battle-zone
    /// battle page turns the flag off.
    /// </summary>
    bool mEnableDisappearTimer = false;
    bool mDirty = false;


    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.CG_CHAT_WHISPER_ANS, ChatChangePacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.CG_CHAT_CHANNEL_NORMAL_ANS, ChatChangePacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_CHAT_RECEIVE_NOTI, ChatChangePacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_CHAT_GET_NOTI, ChatChangePacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_LoginAnsPacketId, FC_LoginAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.CG_CHAT_DB_ANS, ChatChangePacketHandler);

        ChatIndicator.UpdateIndicatorPos(ChatMiniListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        IndicatorMgr.Instance.ChatIndicator = ChatIndicator;

        ChatMiniListener.onClick = OnClickChatMini;
        MessageListener.onClick = OnClickChatMini;
        MessageListListener.onClick = OnClickChatMini;

        Clear();
    }

    /// <summary>
    /// Forces a redraw on re-enable, since LateUpdate does not run while the object is inactive.
    /// </summary>
    void OnEnable()
    {
        SetDirty();
    }

    /// <summary>
    /// Moves the single line, the list and the icon under either the town roots or the default
    /// roots, then calls ResetLocal on each after reparenting.
    /// </summary>
    public void SetRoot(bool townPage)
    {
        Transform newRoot = (townPage == false) ? DefaultRoot : TownRoot;
        Transform newIconRoot = (townPage == false) ? DefaultIconRoot : TownIconRoot;

        ChatRoot.parent = newRoot;
        ChatRoot.ResetLocal();

        ChatListRoot.parent = newRoot;
        ChatListRoot.ResetLocal();

        ChatMiniListener.transform.parent = newIconRoot;
        ChatMiniListener.transform.ResetLocal();
    }

    public void SetDirty()
    {
        mDirty = true;
    }

    void LateUpdate()
    {
        if (mDirty)
        {
            mDirty = false;

            UpdateMiniChat();
        }
    }

    public void Init()
    {
        Clear();
    }

    /// <summary>
    /// Blanks the labels and hides both views. ClearChat alone blanks the text but leaves the views
    /// active, and that is what the timer calls.
    /// </summary>
    void Clear()
    {
        ClearChat();

        MessageListener.gameObject.SafeSetActive(false);
        MessageListListener.gameObject.SafeSetActive(false);
    }

    void ClearChat()
    {
        Chat.text = string.Empty;

        if (Chats != null)
        {
            for (int index = 0; index < Chats.Length; ++index)
            {
                Chats[index].text = string.Empty;
            }
        }
    }

    void OnClickChatMini(GameObject obj)
    {
        PageNewChatting.PageData pageData = new PageNewChatting.PageData();
        M2.UI.PushAdditivePage(UIPageKind.Page_NewChatting, pageData);
    }

    void UpdateMiniChat()
    {
        Clear();

        WorldControllerType type = WorldMgr.Instance.GetCurrentControllerType();

        switch (type)
        {
            case WorldControllerType.TOWN:
                // Town, world map and outpost honour the MiniChatSize option; stage always uses
                // one line; any other type leaves the box cleared.
                if (OptionData.Instance.MiniChatSize == false)
                    UpdateChat();
                else
                    UpdateChatList();
                break;
            case WorldControllerType.WORLDMAP:
                if (OptionData.Instance.MiniChatSize == false)
                    UpdateChat();
                else
                    UpdateChatList();
                break;
            case WorldControllerType.OUTPOST:
                if (OptionData.Instance.MiniChatSize == false)
                    UpdateChat();
                else
                    UpdateChatList();
                break;
            case WorldControllerType.STAGE:
                UpdateChat();
                break;
        }
    }

    void UpdateChat()
    {
        var messageList = ChattingMgr.Instance.GetChatMessage(ChatChannelType.ALL, 1);
        // Nothing is shown when there is no newest message, so the views stay hidden from the
        // Clear in UpdateMiniChat.
        if (messageList == null || messageList.Count == 0 || messageList[0].IsNullOrEmtpyOrZero())
        {
            return;
        }

        MessageListener.gameObject.SafeSetActive(true);
        MessageListListener.gameObject.SafeSetActive(false);

        // Line breaks are removed so the message stays on one label line; the result is written
        // back into the returned list.
        messageList[0] = messageList[0].Replace("\r\n", string.Empty);
        messageList[0] = messageList[0].Replace("\n", string.Empty);
        Chat.text = messageList[0];

        if (mEnableDisappearTimer == true)
        {
            // CancelInvoke stops every pending Invoke on this component, so only the fresh
            // three-second ClearChat remains.
            CancelInvoke();

            if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
                Invoke("ClearChat", 3.0f);
            else
                mEnableDisappearTimer = false;
        }
    }

    void UpdateChatList()
    {
        var messageList = ChattingMgr.Instance.GetChatMessage(ChatChannelType.ALL, 3);
        // Only a null list returns early; an empty list still shows the list view, with every
        // label blanked.
        if (messageList == null)
        {
            return;
        }

        MessageListener.gameObject.SafeSetActive(false);
        MessageListListener.gameObject.SafeSetActive(true);

        if (Chats != null)
        {
            for (int index = 0; index < Chats.Length; ++index)
            {
                // Labels past the message count are blanked. For example, two messages across
                // three labels leave the third label empty.
                if (index >= messageList.Count)
                {
                    Chats[index].text = string.Empty;
                    continue;
                }

                messageList[index] = messageList[index].Replace("\r\n", string.Empty);
                messageList[index] = messageList[index].Replace("\n", string.Empty);
                Chats[index].text = messageList[index];
            }

            if (mEnableDisappearTimer == true)
            {
                CancelInvoke();

                if (M2.UI.GetCurrentPageKind() == UIPageKind.Page_BattleZone_Battle)
                    Invoke("ClearChat", 3.0f);
                else
                    mEnableDisappearTimer = false;
            }

        }
    }

    public void SetDisableDisappearTimer()
    {
        mEnableDisappearTimer = false;
        CancelInvoke();
    }

    /// <summary>
    /// Arms the timer and schedules ClearChat three seconds from now, replacing any pending call.
    /// </summary>
    public void SetEnableDisappearTimer()
    {
        mEnableDisappearTimer = true;
        CancelInvoke();
        Invoke("ClearChat", 3.0f);
    }

    void FC_LoginAnsPacketHandler(PacketBase recvedPacket)
    {
        FCLoginAnsPacket ansPacket = recvedPacket as FCLoginAnsPacket;

        // A failed login answer leaves the box as it is.
        if (ContentsErrorCode.SUCCESS != ansPacket.ErrorCode)
            return;

        ChatChangePacketHandler(ansPacket);
    }

    void ChatChangePacketHandler(PacketBase recvedPacket)
    {
        // With no messages on the ALL channel, the box clears at once instead of waiting for
        // LateUpdate.
        if (ChattingMgr.Instance.IsChatMessage(ChatChannelType.ALL) == false)
        {
            Clear();
            return;
        }

        SetDirty();
    }
}
