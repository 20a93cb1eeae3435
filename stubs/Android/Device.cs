// Stand-in for the Android device classes the client asks: android.os.Build$VERSION (SDK_INT),
// android.os.StatFs (free space of the run's disk), com.dalbeza.MemoryChecker (this process's
// memory, in kB) and com.m2.localpush.LocalPushManager (local notifications: kept, never shown).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace M2Android
{
    public static class BuildVersion
    {
        /// <summary>
        /// Fixed at 28 and writable in this stub, whereas Android reports the running device's API
        /// level.
        /// </summary>
        public static int SDK_INT = 28;
    }

    public class StatFs
    {
        /// <summary>
        /// Fixed at 4096 here, whereas Android's StatFs reports the file system's own block size.
        /// </summary>
        const int BlockSize = 4096;
        readonly DriveInfo mDrive;

        public StatFs(string path)
        {
            mDrive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
        }

        public long getBlockSizeLong() { return BlockSize; }
        public long getAvailableBlocksLong() { return mDrive.AvailableFreeSpace / BlockSize; }
        public int getBlockSize() { return BlockSize; }
        public int getAvailableBlocks() { return (int)Math.Min(int.MaxValue, getAvailableBlocksLong()); }
    }

    public static class MemoryChecker
    {
        public static int GetMemory(DalbezaActivity activity)
        {
            return (int)(Process.GetCurrentProcess().WorkingSet64 / 1024);
        }

        public static int GetAvailableMemorySize(DalbezaActivity activity)
        {
            GCMemoryInfo info = GC.GetGCMemoryInfo();
            return (int)Math.Min(int.MaxValue, Math.Max(0L, info.TotalAvailableMemoryBytes - info.MemoryLoadBytes) / 1024);
        }
    }

    public static class LocalPushManager
    {
        /// <summary>Scheduled notifications by id: UTC milliseconds, title, message.</summary>
        public static readonly Dictionary<int, (long triggerAtMillis, string title, string message)> Scheduled = new Dictionary<int, (long, string, string)>();

        public static void schedule(int id, long triggerAtMillis, string title, string message)
        {
            Scheduled[id] = (triggerAtMillis, title, message);
        }

        public static void cancel(int id)
        {
            Scheduled.Remove(id);
        }

        public static void cancelAll()
        {
            Scheduled.Clear();
        }
    }
}
