// The host's part as a program: boots the client against the info server at the given URL (the
// stand-in servers' by default) and runs the frame loop, paced to the clock as on a phone, making
// the player's taps of the start (ClientHost.Tap); the client's log goes to the console. Once the
// start has reached a game page (or, for an account without a character, the character creation
// page), the phone's screen takes the player's actions from standard input, one a line, between
// frames:
//   tap PATH [#N]    taps the active object whose hierarchy path ends with PATH (a/b/c); of the
//                    objects that share the path, the N-th (from 0, as screen numbers them; no
//                    number: the first); nothing when the object's collider is turned off
//   type PATH TEXT   sets the UIInput at PATH to TEXT and submits it, as the keyboard does
//   back             the phone's back key
//   signout          signs out in the sign-in SDK's own account menu (the client returns to the title)
//   wait N           runs N frames
//   screen           prints the page, the page or dialog on top, the labels and what a tap reaches,
//                    an object whose path an earlier one shares with its number (#1, #2, ...)
// When input ends, the program runs out its --frames or --seconds (or quits when neither is given).
// A line is printed whenever the current page changes.
//   dotnet run --project stubs/UnityHost -- [--info-server URL] [--frames N | --seconds S]
using System;
using System.Globalization;
using UnityEngine;

namespace M2UnityHost
{
    public static class Program
    {
        /// <summary>Frames the start may take to reach a game page before the input is read.</summary>
        const int StartFrames = 30 * 180;

        static UIPageKind sPage = UIPageKind.None;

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
            EngineHost.RunUntil(() =>
            {
                ClientHost.Tap();
                ShowPageChange();
                return User.Instance != null && User.Instance.HasServerData && IsGamePage(M2.UI.GetCurrentPageKind())
                    || GameManager.Instance != null && M2.UI.GetCurrentPageKind() == UIPageKind.Page_CreatePc_Main;
            }, StartFrames);

            string line;
            while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                switch (words[0])
                {
                case "tap" when words.Length > 1:
                    if (!ClientHost.Tap(line.Trim().Substring(4).Trim()))
                        Console.WriteLine("host: nothing to tap at " + line.Trim().Substring(4).Trim());
                    break;
                case "type" when words.Length > 2:
                    if (!ClientHost.TypeText(words[1], words[2]))
                        Console.WriteLine("host: no input at " + words[1]);
                    break;
                case "back":
                    EngineHost.ReleaseKey(KeyCode.Escape);
                    break;
                case "signout":
                    M2Android.RalleTixSDK.getInstance().SignOut();
                    break;
                case "wait" when words.Length > 1:
                    Run(int.Parse(words[1], CultureInfo.InvariantCulture));
                    continue;
                case "screen":
                    Console.Write(ClientHost.Display());
                    continue;
                default:
                    Console.WriteLine("host: tap PATH [#N] | type PATH TEXT | back | signout | wait N | screen");
                    continue;
                }
                // A tap is followed by a frame, as the next touch comes after it.
                Run(1);
            }

            Run(frames < 0 ? 0 : frames);
            Console.Error.WriteLine("host: {0} frames, {1:0.0} s, page {2}, {3} exceptions, run folder {4}", Time.frameCount, Time.realtimeSinceStartup,
                GameManager.Instance != null ? M2.UI.GetCurrentPageKind() : UIPageKind.None, EngineHost.Exceptions.Count, EngineHost.DataFolder);
            return 0;
        }

        static void Run(int frames)
        {
            for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
            {
                ClientHost.Tap();
                EngineHost.RunFrames(1);
                ShowPageChange();
            }
        }

        /// <summary>Prints a line when the current page changes.</summary>
        static void ShowPageChange()
        {
            UIPageKind page = GameManager.Instance != null ? M2.UI.GetCurrentPageKind() : UIPageKind.None;
            if (page != sPage)
                Console.WriteLine("host: page " + page);
            sPage = page;
        }

        static bool IsGamePage(UIPageKind kind)
        {
            return kind == UIPageKind.Page_Town_Main || kind == UIPageKind.Page_WorldMap_Main;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: UnityHost [--info-server URL] [--frames N | --seconds S]");
            return 2;
        }
    }
}
