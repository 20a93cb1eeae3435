// Stand-in for Unity's engine: sound (AudioSource, AudioClip, AudioListener, UnityEngine.Audio mixers) and
// video (UnityEngine.Video.VideoPlayer). Nothing is heard or shown; playback state follows the clock: a
// source plays for its clip's length, a video has no decoded frames, so it ends right after it starts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public enum AudioClipLoadType { DecompressOnLoad, CompressedInMemory, Streaming }

    public sealed class AudioClip : Object
    {
        float[] m_Data;

        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public AudioDataLoadState loadState { get; private set; } = AudioDataLoadState.Unloaded;
        public AudioClipLoadType loadType => AudioClipLoadType.DecompressOnLoad;

        /// <summary>
        /// The stream argument is ignored in this stub, and every clip is made as loaded sample
        /// data; Unity uses stream to make a clip whose data is generated while it plays.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels], loadState = AudioDataLoadState.Loaded };
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_Data != null) Array.Copy(m_Data, offsetSamples * channels, data, 0, Math.Min(data.Length, m_Data.Length - offsetSamples * channels));
            return m_Data != null;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_Data == null) return false;
            Array.Copy(data, 0, m_Data, offsetSamples * channels, Math.Min(data.Length, m_Data.Length - offsetSamples * channels));
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        float m_StartTime = -1f, m_PausedAt = -1f;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float spread { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        float Elapsed => m_StartTime < 0f ? 0f : ((m_PausedAt >= 0f ? m_PausedAt : Time.unscaledTime) - m_StartTime) * Mathf.Abs(pitch);
        float ClipLength => clip != null ? clip.length : 0f;
        public bool isPlaying => m_StartTime >= 0f && m_PausedAt < 0f && (loop || Elapsed < ClipLength);
        public float time
        {
            get { return ClipLength > 0f ? (loop ? Elapsed % ClipLength : Mathf.Min(Elapsed, ClipLength)) : 0f; }
            set { m_StartTime = (m_PausedAt >= 0f ? m_PausedAt : Time.unscaledTime) - value; }
        }

        public void Play() { m_StartTime = Time.unscaledTime; m_PausedAt = -1f; }
        /// <summary>
        /// The delay is ignored and playback starts at once in this stub, unlike Unity, which
        /// delays the start by that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { m_StartTime = Time.unscaledTime + delay; m_PausedAt = -1f; }
        /// <summary>
        /// Both PlayOneShot overloads do nothing in this stub and leave the source's state
        /// unchanged; Unity plays the given clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_StartTime = -1f; m_PausedAt = -1f; }
        public void Pause() { if (m_StartTime >= 0f && m_PausedAt < 0f) m_PausedAt = Time.unscaledTime; }
        public void UnPause()
        {
            if (m_PausedAt < 0f) return;
            m_StartTime += Time.unscaledTime - m_PausedAt;
            m_PausedAt = -1f;
        }
        /// <summary>
        /// Both overloads do nothing in this stub; Unity makes a temporary object with an
        /// AudioSource at the position, plays the clip and destroys the object when the clip ends.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Params = new Dictionary<string, float>();
        readonly List<AudioMixerGroup> m_Groups = new List<AudioMixerGroup>();

        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        /// <summary>
        /// Stores any name and always returns true in this stub, unlike Unity, which returns false
        /// for a name that is not an exposed parameter of the mixer; GetFloat then only finds names
        /// set here before.
        /// </summary>
        public bool SetFloat(string name, float value) { m_Params[name] = value; return true; }
        public bool GetFloat(string name, out float value) => m_Params.TryGetValue(name, out value);
        // The stand-in mixer has the groups it is asked for (made once, then found again).
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            string n = subPath ?? "Master";
            AudioMixerGroup g = m_Groups.Find(x => x.name == n);
            if (g == null) m_Groups.Add(g = new AudioMixerGroup { name = n, audioMixer = this });
            return new[] { g };
        }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }
    public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }
    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }

    public sealed class VideoClip : Object
    {
        public double length { get; set; }
        public ulong frameCount { get; set; }
        public double frameRate { get; set; } = 30;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        static readonly List<VideoPlayer> s_Playing = new List<VideoPlayer>();
        readonly Dictionary<ushort, AudioSource> m_Audio = new Dictionary<ushort, AudioSource>();
        int m_State;   // 0 idle, 1 preparing, 2 prepared, 3 playing
        bool m_PlayWhenPrepared;
        long m_Frame = -1;

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;

        public VideoSource source { get; set; }
        public string url { get; set; }
        public VideoClip clip { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool waitForFirstFrame { get; set; } = true;
        public bool isLooping { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        /// <summary>
        /// Always null in this stub, since no frames are decoded; Unity gives the texture that
        /// holds the current video frame.
        /// </summary>
        public Texture texture => null;
        public bool isPlaying => m_State == 3;
        public ulong frameCount => clip != null ? clip.frameCount : 0;
        public double length => clip != null ? clip.length : 0;
        public double time { get; set; }
        public long frame
        {
            get { return m_Frame; }
            set { m_Frame = value; }
        }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { m_Audio[trackIndex] = source; }
        public AudioSource GetTargetAudioSource(ushort trackIndex) => m_Audio.TryGetValue(trackIndex, out AudioSource s) ? s : null;

        public void Prepare()
        {
            if (m_State == 0) m_State = 1;
            lock (s_Playing) if (!s_Playing.Contains(this)) s_Playing.Add(this);
        }
        public void Play()
        {
            m_PlayWhenPrepared = true;
            Prepare();
        }
        public void Pause() { if (m_State == 3) m_State = 2; m_PlayWhenPrepared = false; }
        public void Stop()
        {
            m_State = 0;
            m_PlayWhenPrepared = false;
            m_Frame = -1;
            time = 0;
            lock (s_Playing) s_Playing.Remove(this);
        }

        // Once a frame: a preparing player becomes prepared; a playing one reaches its end.
        internal static void TickAll()
        {
            VideoPlayer[] players;
            lock (s_Playing) players = s_Playing.ToArray();
            foreach (VideoPlayer player in players)
            {
                if (player.m_Destroyed) { lock (s_Playing) s_Playing.Remove(player); continue; }
                if (player.m_State == 1)
                {
                    if (player.source == VideoSource.Url && string.IsNullOrEmpty(player.url))
                    {
                        player.Stop();
                        player.errorReceived?.Invoke(player, "No URL");
                        continue;
                    }
                    player.m_State = 2;
                    player.prepareCompleted?.Invoke(player);
                }
                else if (player.m_State == 2 && player.m_PlayWhenPrepared)
                {
                    player.m_State = 3;
                    player.m_Frame = 0;
                    player.started?.Invoke(player);
                    player.frameReady?.Invoke(player, 0);
                }
                else if (player.m_State == 3)
                {
                    player.time += Time.deltaTime * player.playbackSpeed;
                    if (player.time < player.length && player.m_Frame < (long)player.frameCount) continue;
                    if (!player.isLooping) { player.m_State = 2; player.m_PlayWhenPrepared = false; lock (s_Playing) s_Playing.Remove(player); }
                    player.time = 0;
                    player.loopPointReached?.Invoke(player);
                }
            }
        }
    }
}
