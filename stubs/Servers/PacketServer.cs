// Stand-in for the game's servers: one loopback TCP listener that speaks the client's frames
// (M2Client/src/M2Network/Session.cs and the session controllers) with one of the shared
// library's packet serializers. A frame is a 4-byte little-endian prefix (length << 16) | low
// bits, the length counting the prefix. The client writes the packet id in the low 16 bits; the
// game and battle controllers read bits 14-15 of the server's frames as the fragment flag
// (1 = a piece to hold, 2 = the last piece), so a long packet goes out in pieces of at most
// 8 KB. Bodies are plain: the XOR encryption (SharedConfig PACKET_ENCRYPT TRUE) is not spoken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf.Meta;
using SytaVia;

namespace M2Servers
{
    /// <summary>
    /// One connected client.
    /// </summary>
    public class Peer
    {
        public PacketServer Server;
        public TcpClient Client;
        public long PcId;
        public long RoomId;
        public readonly object WriteLock = new object();

        public void Send(PacketBase packet)
        {
            Server.Send(this, packet);
        }
    }

    public abstract class PacketServer
    {
        public const int MaxFrame = 8 * 1024;

        public int Port { get; private set; }
        public readonly TypeModel Model;
        public readonly Packets Packets;
        public readonly ServerHost Host;

        readonly bool mFragments;
        TcpListener mListener;
        readonly List<Peer> mPeers = new List<Peer>();

        protected PacketServer(ServerHost host, TypeModel model, bool fragments)
        {
            Host = host;
            Model = model;
            mFragments = fragments;
            Packets = new Packets(model);
        }

        public void Start(IPAddress address, int port)
        {
            mListener = new TcpListener(address, port);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            mListener.Stop();
            foreach (var peer in Peers)
                peer.Client.Close();
        }

        public List<Peer> Peers
        {
            get { lock (mPeers) return new List<Peer>(mPeers); }
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await mListener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }

                client.NoDelay = true;
                var peer = new Peer { Server = this, Client = client };
                lock (mPeers) mPeers.Add(peer);
                _ = Task.Run(() => ReadLoop(peer));
            }
        }

        async Task ReadLoop(Peer peer)
        {
            var stream = peer.Client.GetStream();
            var head = new byte[4];
            try
            {
                while (true)
                {
                    await stream.ReadExactlyAsync(head, 0, 4);
                    int length = (BitConverter.ToInt32(head, 0) >> 16) & 0xffff;
                    var body = new byte[Math.Max(0, length - 4)];
                    await stream.ReadExactlyAsync(body, 0, body.Length);

                    PacketBase packet;
                    using (var ms = new MemoryStream(body))
                        packet = (PacketBase)Model.Deserialize(ms, null, typeof(PacketBase));

                    if (packet == null)
                        continue;

                    lock (Host.Account)
                        OnPacket(peer, packet);
                }
            }
            catch (Exception e)
            {
                if (!(e is EndOfStreamException || e is IOException || e is ObjectDisposedException))
                    Host.Log("{0}: {1}", GetType().Name, e);
            }
            finally
            {
                lock (mPeers) mPeers.Remove(peer);
                peer.Client.Close();
                lock (Host.Account) OnDisconnect(peer);
            }
        }

        protected abstract void OnPacket(Peer peer, PacketBase packet);

        protected virtual void OnDisconnect(Peer peer)
        {
        }

        public void Send(Peer peer, PacketBase packet)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                Model.Serialize(ms, packet);
                body = ms.ToArray();
            }

            var frames = new MemoryStream();
            int id = packet.PacketId & 0x3fff;
            if (!mFragments || body.Length + 4 <= MaxFrame)
            {
                WriteFrame(frames, body, 0, body.Length, id);
            }
            else
            {
                for (int offset = 0; offset < body.Length; offset += MaxFrame - 4)
                {
                    int count = Math.Min(MaxFrame - 4, body.Length - offset);
                    int flag = offset + count < body.Length ? 1 : 2;
                    WriteFrame(frames, body, offset, count, (flag << 14) | id);
                }
            }

            try
            {
                lock (peer.WriteLock)
                    peer.Client.GetStream().Write(frames.GetBuffer(), 0, (int)frames.Length);
            }
            catch (Exception)
            {
                peer.Client.Close();
            }
        }

        static void WriteFrame(Stream output, byte[] body, int offset, int count, int low)
        {
            if (count + 4 > 0x7fff)
                throw new InvalidOperationException("packet too long for one frame: " + (count + 4));

            output.Write(BitConverter.GetBytes(((count + 4) << 16) | low), 0, 4);
            output.Write(body, offset, count);
        }
    }
}
