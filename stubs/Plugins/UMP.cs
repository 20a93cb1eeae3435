// Stand-in for the Universal Media Player (UMP) plug-in (its interfaces, states and wrappers stay in
// the client): the player keeps its settings and runs its events in order (opening, prepared, end
// reached) over the frames after Play, as for a media of no length; it decodes and draws nothing.
using System;
using UnityEngine;

namespace UMP
{
    public class MediaTrackInfo
    {
    }

    public class PlayerManagerLogs
    {
        public class PlayerLog
        {
        }
    }
}

namespace UMP.Wrappers
{
    public enum EventTypes
    {
    }

    public struct MediaDescriptorUnion
    {
    }
}

public class VideoHostingInfo
{
}

namespace UniversalMediaPlayerAsset
{
    public class UniversalMediaPlayer : MonoBehaviour
    {
        enum State { Idle, Opening, Playing }

        public string Path;
        public bool Loop;
        public bool Mute;
        public int Volume = 100;
        public GameObject[] RenderingObjects;
        /// <summary>Play position from 0 to 1.</summary>
        public float Position;

        State mState;
        Action<Texture2D> mPrepared;
        Action mEndReached;

        public bool IsPlaying { get { return mState != State.Idle; } }

        public void AddPreparedEvent(Action<Texture2D> action) { mPrepared += action; }
        public void RemovePreparedEvent(Action<Texture2D> action) { mPrepared -= action; }
        public void AddEndReachedEvent(Action action) { mEndReached += action; }
        public void RemoveEndReachedEvent(Action action) { mEndReached -= action; }

        /// <summary>Opens Path: the next frame reports it prepared (no video texture), the one after the end.</summary>
        public void Play()
        {
            if (mState == State.Idle)
                mState = State.Opening;
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool resetTexture)
        {
            mState = State.Idle;
            Position = 0f;
        }

        public void Release()
        {
            Stop(true);
            mPrepared = null;
            mEndReached = null;
        }

        void Update()
        {
            switch (mState)
            {
                case State.Opening:
                    mState = State.Playing;
                    if (mPrepared != null)
                        mPrepared(null);
                    break;
                case State.Playing:
                    mState = State.Idle;
                    Position = 1f;
                    if (mEndReached != null)
                        mEndReached();
                    break;
            }
        }
    }
}
