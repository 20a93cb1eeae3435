// The host's part as a program: boots the client against the info server at the given URL (the
// stand-in servers' by default) and runs the frame loop, paced to the clock as on a phone, for a
// number of frames or seconds, making the player's taps of the start (ClientHost.Tap); the client's
// log goes to the console.
//   dotnet run --project stubs/UnityHost -- [--info-server URL] [--frames N | --seconds S]
using System;
using System.Globalization;
using UnityEngine;

namespace M2UnityHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = ClientHost.DefaultInfoServerUrl;
            int frames = -1;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (value == null)
                    return Usage();
                switch (args[i])
                {
                case "--info-server": url = value; break;
                case "--frames": frames = int.Parse(value, CultureInfo.InvariantCulture); break;
                case "--seconds": frames = (int)Math.Ceiling(double.Parse(value, CultureInfo.InvariantCulture) / EngineHost.FrameSeconds); break;
                default: return Usage();
                }
            }

            ClientHost.Boot(url);
            EngineHost.PaceToClock = true;
            for (int i = 0; frames < 0 ? !EngineHost.QuitRequested : i < frames; i++)
            {
                ClientHost.Tap();
                EngineHost.RunFrames(1);
            }
            Console.Error.WriteLine("host: {0} frames, {1:0.0} s, page {2}, {3} exceptions, run folder {4}", Time.frameCount, Time.realtimeSinceStartup,
                GameManager.Instance != null ? M2.UI.GetCurrentPageKind() : UIPageKind.None, EngineHost.Exceptions.Count, EngineHost.DataFolder);
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: UnityHost [--info-server URL] [--frames N | --seconds S]");
            return 2;
        }
    }
}
