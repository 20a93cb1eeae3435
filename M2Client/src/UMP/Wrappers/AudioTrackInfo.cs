/*
 * Plain value struct holding an audio track's channel count and rate.
 */
namespace UMP.Wrappers
{
    using System;
    using Object = UnityEngine.Object;

    internal struct AudioTrackInfo
    {
        public int Channels;
        public int Rate;
    }
}
