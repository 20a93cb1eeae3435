/*
 * Serializable holder for a saved party: PC class ids as ints, NPC ids as longs, and an
 * auto-friend flag that defaults to true.
 */
#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace M2Client
{
    /// <summary>
    /// 파티 세팅 저장 데이터
    /// </summary>
    [System.Serializable]
    public class PartySettingSaveData
    {
        #region Variables

        public List<int> PcClassList = new List<int>();
        public List<long> NpcList = new List<long>();
        public bool useAutoFriend = true;

        #endregion Variables
    }
}
