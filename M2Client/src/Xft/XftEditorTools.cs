/*
 * Static switches for global GPU-update and downscale settings, callable without an instance.
 */
using UnityEngine;

namespace Xft
{
    public static class XftEditorTools
    {
        public static void SetGlobalUseGpuUpdate(bool use)
        {
        }
        public static void SetGlobalDownScale(bool downscale)
        {
        }
    }
}
