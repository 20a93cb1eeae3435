// Stand-in for the game's servers: starts the info/patch web server and the lobby, game, chat
// and battle servers on loopback, sharing one in-memory account. ServerHost.Start is the entry
// for tests (port 0 picks free ports); Main is the command line:
//   dotnet run --project stubs/Servers -- [--host 127.0.0.1] [--http-port N] [--lobby-port N]
//       [--game-port N] [--chat-port N] [--battle-port N] [--no-patch] [--resources DIR] [--quiet] [--web-host NAME]...
//       [--no-character | --veteran]
// The first patch (version 1) is offered unless --no-patch; it is built from DIR/Patch, DIR being
// the client's Resources folder (default: InfoServer.DefaultResourcesFolder). A web host is a host
// name that the client's code names (patch.example, of PatchConfig.InspectUrl): the hosts file
// points it at this machine, and the info server answers on its port 80 too. With --no-character
// the account has no character yet (the client plays the prologue and creates one); with --veteran
// its character also holds a class to rebirth (Account.Veteran).
using System;
using System.Net;
using System.Threading;

namespace M2Servers
{
    public class ServerHost
    {
        public const int DefaultHttpPort = 18080;
        public const int DefaultLobbyPort = 18081;
        public const int DefaultGamePort = 18082;
        public const int DefaultChatPort = 18083;
        public const int DefaultBattlePort = 18084;

        /// <summary>
        /// The account the servers serve; a deleted account (CGDeleteUserReq) gives way to a new one of
        /// the same sign-in without a character.
        /// </summary>
        public Account Account { get; set; }
        public string Address { get; private set; }
        public bool Quiet;

        public InfoServer Info { get; private set; }
        public LobbyServer Lobby { get; private set; }
        public GameServer Game { get; private set; }
        public ChatServer Chat { get; private set; }
        public BattleServer Battle { get; private set; }

        /// <summary>
        /// The address the client is pointed at (its INFO_SERVER_URL metadata or
        /// PatchConfig.InfoServerUrl).
        /// </summary>
        public string InfoServerUrl
        {
            get { return Info.Url; }
        }

        /// <summary>
        /// Starts every server; a port of 0 takes a free one. Only loopback addresses are accepted.
        /// </summary>
        public static ServerHost Start(string host = "127.0.0.1", int httpPort = 0, int lobbyPort = 0, int gamePort = 0, int chatPort = 0, int battlePort = 0, bool withPatch = true, bool quiet = true, string resources = null, string[] webHosts = null, bool withCharacter = true)
        {
            var address = IPAddress.Parse(host);
            if (!IPAddress.IsLoopback(address))
                throw new ArgumentException("the stand-in servers listen on loopback only: " + host);

            var server = new ServerHost { Address = host, Quiet = quiet, Account = new Account(withCharacter) };
            server.Lobby = new LobbyServer(server);
            server.Game = new GameServer(server);
            server.Chat = new ChatServer(server);
            server.Battle = new BattleServer(server);
            server.Info = new InfoServer(server, withPatch, resources);
            if (resources != null)
                DesignTables.Resources = resources;

            server.Lobby.Start(address, lobbyPort);
            server.Game.Start(address, gamePort);
            server.Chat.Start(address, chatPort);
            server.Battle.Start(address, battlePort);
            server.Info.Start(httpPort, webHosts);
            return server;
        }

        public void Stop()
        {
            Info.Stop();
            Lobby.Stop();
            Game.Stop();
            Chat.Stop();
            Battle.Stop();
        }

        public void Log(string format, params object[] args)
        {
            if (!Quiet)
                Console.WriteLine(format, args);
        }

        public static int Main(string[] args)
        {
            string host = "127.0.0.1";
            int http = DefaultHttpPort, lobby = DefaultLobbyPort, game = DefaultGamePort, chat = DefaultChatPort, battle = DefaultBattlePort;
            bool patch = true, quiet = false, character = true, veteran = false;
            string resources = null;
            var webHosts = new System.Collections.Generic.List<string>();

            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                case "--host": host = value; i++; break;
                case "--http-port": http = int.Parse(value); i++; break;
                case "--lobby-port": lobby = int.Parse(value); i++; break;
                case "--game-port": game = int.Parse(value); i++; break;
                case "--chat-port": chat = int.Parse(value); i++; break;
                case "--battle-port": battle = int.Parse(value); i++; break;
                case "--no-patch": patch = false; break;
                case "--resources": resources = value; i++; break;
                case "--quiet": quiet = true; break;
                case "--web-host": webHosts.Add(value); i++; break;
                case "--no-character": character = false; break;
                case "--veteran": veteran = true; break;
                default:
                    Console.Error.WriteLine("usage: [--host 127.0.0.1] [--http-port N] [--lobby-port N] [--game-port N] [--chat-port N] [--battle-port N] [--no-patch] [--resources DIR] [--quiet] [--web-host NAME]... [--no-character | --veteran]");
                    return 2;
                }
            }

            var server = Start(host, http, lobby, game, chat, battle, patch, quiet, resources, webHosts.ToArray(), character);
            if (veteran)
                server.Account = Account.Veteran();
            Console.WriteLine("Stand-in servers on {0}: http {1}, lobby {2}, game {3}, chat {4}, battle {5}; patch {6}",
                host, server.Info.Port, server.Lobby.Port, server.Game.Port, server.Chat.Port, server.Battle.Port, patch ? "version 1" : "none");
            Console.WriteLine("INFO_SERVER_URL={0}", server.InfoServerUrl);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
