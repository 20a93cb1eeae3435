// Stand-in for the game's Android activity (com.dalbeza.DalbezaActivity): the build metadata that
// the host fills (INFO_SERVER_URL), the push token (none: no push service), finish, the window,
// the window manager's display, the files folder and the clipboard copy with its listener.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace M2Android
{
    public class DalbezaActivity
    {
        /// <summary>The manifest's meta-data, filled by the host.</summary>
        public readonly Dictionary<string, string> MetaData = new Dictionary<string, string>();

        readonly Window mWindow = new Window();
        readonly WindowManager mWindowManager = new WindowManager();

        public string GetStringMetaData(string name)
        {
            string value;
            return MetaData.TryGetValue(name, out value) ? value : null;
        }

        public bool GetBoolMetaData(string name)
        {
            bool value;
            return bool.TryParse(GetStringMetaData(name), out value) && value;
        }

        public string GetGCMToken()
        {
            return string.Empty;
        }

        public void finish()
        {
            Application.Quit();
        }

        public Window getWindow()
        {
            return mWindow;
        }

        public WindowManager getWindowManager()
        {
            return mWindowManager;
        }

        /// <summary>The stand-in has one thread: the runnable runs at once.</summary>
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public JavaFile getFilesDir()
        {
            string path = Path.Combine(EngineHost.DataFolder, "files");
            Directory.CreateDirectory(path);
            return new JavaFile(path);
        }

        public void OnClipboardCopySuccess(string text, AndroidJavaProxy listener)
        {
            listener.Invoke("OnClipboardCopySuccess", new object[] { true });
        }
    }

    /// <summary>java.io.File, as getFilesDir hands it back.</summary>
    public class JavaFile
    {
        readonly string mPath;
        public JavaFile(string path) { mPath = path; }
        public string getCanonicalPath() { return Path.GetFullPath(mPath); }
    }
}
