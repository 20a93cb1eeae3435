/*
 * Keeps one static pool of 8192-byte SocketBuffer objects, which every caller shares through
 * BufferPool.
 */
using UnityEngine;
using SytaVia;
using M2Memory;
using M2Network;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CLPacket;

namespace M2Network
{
    public static class GNetworkArgPool
    {
        public static ObjectPool<SocketBuffer> BufferPool
        {
            get { return mBufferPool; }
        }

        static ObjectPool<SocketBuffer> mBufferPool = new ObjectPool<SocketBuffer>(() => { return new SocketBuffer(8192); }, 32, 4);
    }
}
