/*
 * Works out once, from the GPU name, CPU frequency and memory size, which graphics features to
 * enable and a coarse device tier. The static constructor runs Init, and mIsInit makes any later
 * explicit call do nothing. Stencil and UV displacement are switched off for certain GPUs. GPU
 * effects need both and are also off for some listed chips.
 */
using System;

using UnityEngine;

public static class M2SystemInfo
{
    private static bool mCheckediPhoneX;
    public static bool IsIphoneX
    {
        get
        {
            // The first read clears the shared flag in M2PlatformUtil, so a SetForceIphoneX made
            // before that read is lost, while later ones stick.
            if (!mCheckediPhoneX)
            {
                M2PlatformUtil.SetDetectiPhoneX();
                mCheckediPhoneX = true;
            }

            return M2PlatformUtil.GetDetectiPhoneXCallBack();
        }
    }

    public static bool SupportsStencil { get; private set; }
    public static bool SupportsUvDisplacement { get; private set; }
    public static bool SupportsGpuEffect { get; private set; }
    public static DeviceTier DeviceTier { get; private set; }

    static M2SystemInfo()
    {
        Init();
    }

    private static bool mIsInit = false;
    public static void Init()
    {
        if (mIsInit) return;
        mIsInit = true;
        string graphics = SystemInfo.graphicsDeviceName;
        SupportsStencil = true;

        if (graphics.Contains("Vivante") || graphics.Contains("Immersion.16"))
        {
            SupportsStencil = false;
        }

        SupportsUvDisplacement = true;
        bool mali = graphics.Contains("Mali");
        bool t628Mp6 = false;

        if (mali)
        {
            // For a name like "Mali-T628", index 5 is 'T' and UV displacement stays on; "Mali-400"
            // gives '4' and turns it off.
            t628Mp6 = graphics[5] == 'T';
            if (!t628Mp6)
                SupportsUvDisplacement = false;
        }

        SupportsGpuEffect = true;

        if (!SupportsUvDisplacement)
        {
            SupportsGpuEffect = false;
        }
        else if (!SupportsStencil)
        {
            SupportsGpuEffect = false;
        }
        else if (graphics.Contains("PowerVR") && graphics.Contains("SGX"))
        {
            SupportsGpuEffect = false;
        }
        else if (graphics.Contains("Adreno") && graphics.Contains("330"))
        {
            SupportsGpuEffect = false;
        }
        else if (graphics.Contains("Tegra 3"))
        {
            SupportsGpuEffect = false;
        }

        // Bit 1 marks a slow CPU (below 1900 MHz, ignored on iPhone X), bit 2 marks under 1024 MB
        // of memory: 0 gives High, 1 gives Mid, 2 or 3 give Low.
        int level = 0;

        if (!IsIphoneX && SystemInfo.processorFrequency < 1900)
            level += 1;

        if (SystemInfo.systemMemorySize < 1024)
            level += 2;

        if (level == 0)
        {
            DeviceTier = DeviceTier.High;
        }
        else if (level == 1)
        {
            DeviceTier = DeviceTier.Mid;
        }
        else
        {
            DeviceTier = DeviceTier.Low;
        }
    }
}
