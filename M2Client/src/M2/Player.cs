/*
 * Static shortcut that returns the current player object held by the WorldMgr singleton.
 */
using UnityEngine;

namespace M2
{
    public class Player
    {
        public Player()
        {

        }

        public static M2Player Instance
        {
            get
            {
                return WorldMgr.Instance.PlayerInstance;
            }
        }
    }
}
