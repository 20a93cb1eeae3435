/*
 * Lets components register packet callbacks for the game, battle and front servers, and ties those
 * registrations to the lifetime of the GameObject's PacketHandler. The static SetPacketHandler
 * overloads wrap each callback so it fires only while its component is enabled, register it with
 * the server singleton when possible, and record the wrapped delegate in one of three per-object
 * lists. OnDisable and OnEnable then unregister and re-register from those lists, and
 * RemovePacketHandler drops every stored entry for a packet id from both the server and the list.
 * The lists are the shared state, and a delegate must be removed using the exact instance recorded
 * there.
 */
using M2Network;
using M2Share.Packet;
using System;
using System.Collections.Generic;
using UnityEngine;
using CBPacket = M2Share.Packet.CBPacket;
using CFPacket = M2Share.Packet.CFPacket;
using CGPacket = M2Share.Packet.CGPacket;

/// <summary>
/// 유니티 오브젝트에 패킷핸들러! enabled=false인 경우 핸들러 무시
/// </summary>
public class PacketHandler : MonoBehaviour
{
    #region Fields
    /// <summary>
    /// Each entry pairs a packet id with the wrapped delegate actually given to the server, not the
    /// caller's original action, and several entries may share one id.
    /// </summary>
    private List<KeyValuePair<CGPacket.CGPacketId, Action<SytaVia.PacketBase>>> mGameServerActions = new List<KeyValuePair<CGPacket.CGPacketId, Action<SytaVia.PacketBase>>>();
    private List<KeyValuePair<CBPacket.CBPacketId, Action<SytaVia.PacketBase>>> mBattleServerActions = new List<KeyValuePair<CBPacket.CBPacketId, Action<SytaVia.PacketBase>>>();
    private List<KeyValuePair<CFPacket.CFPacketId, Action<SytaVia.PacketBase>>> mChatServerActions = new List<KeyValuePair<CFPacket.CFPacketId, Action<SytaVia.PacketBase>>>();
    #endregion Fields
    #region  Functions

    #region Static Functions
    /// <summary>
    /// Wraps the action so it runs only while comp is enabled. It registers right away only if the
    /// server exists and the object is active; otherwise OnEnable registers it later from the
    /// stored list.
    /// </summary>
    public static void SetPacketHandler(Behaviour comp, CGPacket.CGPacketId packetId, Action<SytaVia.PacketBase> action)
    {
        // The enabled check runs on every packet. A component that is disabled while its
        // GameObject stays active keeps its registration but ignores packets, because registration
        // itself follows only the PacketHandler's OnEnable and OnDisable.
        Action<SytaVia.PacketBase> checkComponentAction = (SytaVia.PacketBase packet) =>
        {
            if (comp.enabled)
            {
                action(packet);
            }
        };

        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();

        if (GGameServer.Instance != null && go.activeInHierarchy)
        {
            GGameServer.Instance.AddPacketHandler(packetId, checkComponentAction);
        }
        // The wrapped delegate is stored because removal needs the same instance that was added.
        handler.mGameServerActions.Add(new KeyValuePair<CGPacket.CGPacketId, Action<SytaVia.PacketBase>>(packetId, checkComponentAction));
    }

    /// <summary>
    /// Same pattern as the game server overload, but the delegate is registered with GBattleServer
    /// and tracked in the battle list.
    /// </summary>
    public static void SetPacketHandler(Behaviour comp, CBPacket.CBPacketId packetId, Action<SytaVia.PacketBase> action)
    {
        Action<SytaVia.PacketBase> checkComponentAction = (SytaVia.PacketBase packet) =>
        {
            if (comp.enabled)
            {
                action(packet);
            }
        };

        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();

        if (GBattleServer.Instance != null && go.activeInHierarchy)
        {
            GBattleServer.Instance.AddPacketHandler(packetId, checkComponentAction);
        }
        handler.mBattleServerActions.Add(new KeyValuePair<CBPacket.CBPacketId, Action<SytaVia.PacketBase>>(packetId, checkComponentAction));
    }

    /// <summary>
    /// Same pattern again, with registration on GFrontServer and tracking in mChatServerActions.
    /// </summary>
    public static void SetPacketHandler(Behaviour comp, CFPacket.CFPacketId packetId, Action<SytaVia.PacketBase> action)
    {
        Action<SytaVia.PacketBase> checkComponentAction = (SytaVia.PacketBase packet) =>
        {
            if (comp.enabled)
            {
                action(packet);
            }
        };

        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();

        if (GFrontServer.Instance != null && go.activeInHierarchy)
        {
            GFrontServer.Instance.AddPacketHandler(packetId, checkComponentAction);
        }
        handler.mChatServerActions.Add(new KeyValuePair<CFPacket.CFPacketId, Action<SytaVia.PacketBase>>(packetId, checkComponentAction));
    }

    /// <summary>
    /// comp is used only to find the GameObject, so every entry for this id on that object is
    /// removed, including entries registered by other components there. For example, if two
    /// components on one object each register the same id, both lose their handler after a single
    /// call.
    /// </summary>
    public static void RemovePacketHandler(Behaviour comp, CGPacket.CGPacketId packetId)
    {
        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();
        handler.RemovePacketHandler(packetId);
    }

    public static void RemovePacketHandler(Behaviour comp, CBPacket.CBPacketId packetId)
    {
        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();
        handler.RemovePacketHandler(packetId);
    }

    public static void RemovePacketHandler(Behaviour comp, CFPacket.CFPacketId packetId)
    {
        var go = comp.gameObject;
        var handler = go.SafeGetComponent<PacketHandler>();
        handler.RemovePacketHandler(packetId);
    }

    #endregion Static Functions

    #region MonoBahviour

    /// <summary>
    /// Re-registers every stored handler on activation. Unlike OnDisable, this assumes the game server
    /// instance exists.
    /// </summary>
    private void OnEnable()
    {
        // Entries added by SetPacketHandler while the object was active were already registered
        // then, so this loop relies on OnDisable having removed them before adding each one again.
        for (int i = 0; i < mGameServerActions.Count; i++)
        {
            GGameServer.Instance.AddPacketHandler(mGameServerActions[i].Key, mGameServerActions[i].Value);
        }

        for (int i = 0; i < mBattleServerActions.Count; i++)
        {
            // The null check sits inside the loop. When the battle server is absent, the entries
            // stay in the list unregistered and are added on a later enable.
            if (GBattleServer.Instance != null)
            {
                GBattleServer.Instance.AddPacketHandler(mBattleServerActions[i].Key, mBattleServerActions[i].Value);
            }
        }

        for (int i = 0; i < mChatServerActions.Count; i++)
        {
            if (GFrontServer.Instance != null)
            {
                GFrontServer.Instance.AddPacketHandler(mChatServerActions[i].Key, mChatServerActions[i].Value);
            }
        }
    }

    /// <summary>
    /// Unregisters on deactivation but keeps the lists, so the handlers come back on the next
    /// enable.
    /// </summary>
    private void OnDisable()
    {
        // Each removal passes the stored wrapped delegate, which is the same instance that was
        // added.
        for (int i = 0; i < mGameServerActions.Count; i++)
        {
            if (GGameServer.Instance != null)
            {
                GGameServer.Instance.RemovePacketHandler(mGameServerActions[i].Key, mGameServerActions[i].Value);
            }
        }

        for (int i = 0; i < mBattleServerActions.Count; i++)
        {
            if (GBattleServer.Instance != null)
            {
                GBattleServer.Instance.RemovePacketHandler(mBattleServerActions[i].Key, mBattleServerActions[i].Value);
            }
        }

        for (int i = 0; i < mChatServerActions.Count; i++)
        {
            if (GFrontServer.Instance != null)
            {
                GFrontServer.Instance.RemovePacketHandler(mChatServerActions[i].Key, mChatServerActions[i].Value);
            }
        }
    }
    #endregion MonoBehaviour
    #endregion Functions

    #region Implementations
    /// <summary>
    /// Unregisters every handler stored for this id, then removes those entries from the list.
    /// </summary>
    internal void RemovePacketHandler(CGPacket.CGPacketId packetId)
    {
        // The matches are collected first because the server needs each exact delegate before the
        // list entries are discarded. After RemoveAll they could no longer be found.
        var filteredActions = mGameServerActions.FindAll((data) => { return data.Key == packetId; });
        for (int i = 0; i < filteredActions.Count; i++)
        {
            if (GGameServer.Instance != null)
            {
                GGameServer.Instance.RemovePacketHandler(filteredActions[i].Key, filteredActions[i].Value);
            }
        }

        // This runs even when the server instance is null, so the dropped entries are not
        // re-registered on the next OnEnable.
        mGameServerActions.RemoveAll((value) =>
        {
            return value.Key == packetId;
        });
    }

    internal void RemovePacketHandler(CBPacket.CBPacketId packetId)
    {
        // Same two steps as the game server version: unregister every match from GBattleServer,
        // then remove them from the list.
        var filteredActions = mBattleServerActions.FindAll((data) => { return data.Key == packetId; });
        for (int i = 0; i < filteredActions.Count; i++)
        {
            GBattleServer.Instance.RemovePacketHandler(filteredActions[i].Key, filteredActions[i].Value);
        }

        mBattleServerActions.RemoveAll((value) =>
        {
            return value.Key == packetId;
        });
    }

    /// <summary>
    /// Same two steps for the front server: unregister every matching delegate, then discard those
    /// entries from mChatServerActions.
    /// </summary>
    internal void RemovePacketHandler(CFPacket.CFPacketId packetId)
    {
        var filteredActions = mChatServerActions.FindAll((data) => { return data.Key == packetId; });
        for (int i = 0; i < filteredActions.Count; i++)
        {
            GFrontServer.Instance.RemovePacketHandler(filteredActions[i].Key, filteredActions[i].Value);
        }

        mChatServerActions.RemoveAll((value) =>
        {
            return value.Key == packetId;
        });
    }
    #endregion Implementations
}
