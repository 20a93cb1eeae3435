using System;
using System.Net.Sockets;

using SytaVia;

namespace M2Network
{
    /// <summary>
    /// Socket async args that carry the pooled SocketBuffer backing the current operation.
    /// </summary>
    public sealed class SessionAsyncEventArgs : SocketAsyncEventArgs
    {
        public SocketBuffer BufferBase;

        public SessionAsyncEventArgs(EventHandler<SocketAsyncEventArgs> completion)
        {
            Completed += completion;
        }

        /// <summary>
        /// Resets the args for reuse by dropping the token, buffer reference and buffer, and
        /// clearing AcceptSocket.
        /// </summary>
        public void Clear()
        {
            // UserToken을  clear까지는 필요하지않다.
            UserToken = null;

            // buffer base를 해제한다.
            BufferBase = null;
            
            // 메서드가 아닌 null만 넣기만 해도 내부에서 처리하고 있다. 
            SetBuffer(null, 0, 0);

            if (AcceptSocket != null)
            {
                AcceptSocket = null;
            }
        }
    }
}
