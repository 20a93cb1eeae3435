namespace SytaVia
{//=============================================================================
//<GENERATED>
    /// <summary>
    /// 길드 대결 초대 대상
    /// </summary>
    public enum PartyPvpInviteType
    {
         /// <summary>
         /// Zero is FRIEND, so a default value means friend.
         /// </summary>
         FRIEND = 0
        ,GUILD  = 1
    }
//<GENERATED>
}
