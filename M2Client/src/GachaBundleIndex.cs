/*
 * Four gacha bundle slots indexed 0 to 3; MAX, at 4, is their count.
 */
using UnityEngine;

public enum GachaBundleIndex
{
    FIRST = 0,
    SECOND,
    THIRD,
    FOURTH,

    MAX,
}
