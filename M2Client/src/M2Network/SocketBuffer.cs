/*
 * Pooled byte buffer whose readable region is marked by HeadIndex and TailIndex, with Count as
 * their difference. The array is allocated once in the constructor. Init and Clear reset only the
 * indices and leave the bytes in place, and Dispose hands the buffer back to the network buffer
 * pool.
 */
using System.Net.Sockets;
using System.Threading;

using SytaVia;
using M2Memory;

namespace M2Network
{
    public class SocketBuffer : PoolObject
    {
        #region
        public byte[] ByteBuffer;
        public int Size { get; private set; }
        public int HeadIndex { get; internal set; }
        public int TailIndex { get; internal set; }
        public int Count { get { return TailIndex - HeadIndex; } }

        public void Alloc()
        {
            ByteBuffer = new byte[Size];
        }

        public SocketBuffer(int bufferSize)
        {
            HeadIndex = 0;
            TailIndex = 0;
            Size = bufferSize;
            Alloc();
        }
        #endregion

        #region PoolObject member
        /// <summary>
        /// CompareExchange moves the flag from 0 to 1 atomically, so only the first Dispose pushes
        /// this buffer to the pool, even when called from several threads.
        /// </summary>
        public override void Dispose()
        {
            if (Interlocked.CompareExchange(ref mDisposeFlag, 1, 0) == 0)
                GNetworkArgPool.BufferPool.Push(this);
        }

        public override void Init()
        {
            Clear();
        }

        public override void Clear()
        {
            HeadIndex = 0;
            TailIndex = 0;
        }
        #endregion
    }
}
