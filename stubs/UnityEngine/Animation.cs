// Stand-in for Unity's engine: animation (Animator and its controllers, the legacy Animation, clips and
// events). Nothing is posed; the state machine keeps what it is told (parameters, current state) and a
// state's time runs with the clock over its clip's length, so "has the motion finished" reads true in time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, nothing here evaluates curves or moves transforms. An Animator state only
    /// records its name hash and start time, and its normalized time is worked out on request from
    /// the clock and its clip's length, so code that waits for a state to end sees it end on time.
    /// </summary>
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = "";
        public SendMessageOptions messageOptions { get; set; }
        public bool isFiredByAnimator { get; internal set; }
        public AnimatorClipInfo animatorClipInfo { get; internal set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public AnimationClip() { }

        // A blank clip lasts one second.
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
        /// <summary>
        /// Always false here, even for a clip with no curves, where Unity gives true.
        /// </summary>
        public bool empty => false;
        public Bounds localBounds { get; set; }
        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set { m_Events.Clear(); m_Events.AddRange(value); }
        }
        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
        /// <summary>
        /// Poses nothing here, where Unity samples the clip onto the object at that time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath, m_Name, m_Tag, m_Loop;
        internal float m_Length, m_NormalizedTime, m_Speed;

        public int fullPathHash => m_FullPath;
        public int shortNameHash => m_Name;
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public float speed => m_Speed;
        /// <summary>
        /// Fixed at 1 here, where Unity reflects the state's speed multiplier parameter.
        /// </summary>
        public float speedMultiplier => 1f;
        public bool loop => m_Loop != 0;
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimationClip> m_Clips = new List<AnimationClip>();
        public virtual AnimationClip[] animationClips => m_Clips.ToArray();
    }

    public sealed class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<AnimationClip, AnimationClip> m_Overrides = new Dictionary<AnimationClip, AnimationClip>();

        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        AnimationClip[] Originals => runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0];

        public AnimationClip this[string name]
        {
            get { AnimationClip o = Array.Find(Originals, c => c.name == name); return o == null ? null : this[o]; }
            set { AnimationClip o = Array.Find(Originals, c => c.name == name); if (o != null) this[o] = value; }
        }
        public AnimationClip this[AnimationClip clip]
        {
            get { return m_Overrides.TryGetValue(clip, out AnimationClip c) && c != null ? c : clip; }
            set { m_Overrides[clip] = value; }
        }
        public int overridesCount => Originals.Length;
        public override AnimationClip[] animationClips => Array.ConvertAll(Originals, c => this[c]);
        [Obsolete]
        public AnimationClipPair[] clips
        {
            get { return Array.ConvertAll(Originals, c => new AnimationClipPair { originalClip = c, overrideClip = m_Overrides.TryGetValue(c, out AnimationClip o) ? o : null }); }
            set { foreach (AnimationClipPair p in value) m_Overrides[p.originalClip] = p.overrideClip; }
        }
        public void GetOverrides(List<KeyValuePair<AnimationClip, AnimationClip>> overrides)
        {
            overrides.Clear();
            foreach (AnimationClip c in Originals) overrides.Add(new KeyValuePair<AnimationClip, AnimationClip>(c, m_Overrides.TryGetValue(c, out AnimationClip o) ? o : null));
        }
        public void ApplyOverrides(IList<KeyValuePair<AnimationClip, AnimationClip>> overrides)
        {
            foreach (var kv in overrides) m_Overrides[kv.Key] = kv.Value;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        sealed class LayerState
        {
            public int hash, nextHash;
            public float start, fadeEnd, startNormalized, nextStartNormalized;
            public bool fading;
        }

        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        readonly Dictionary<int, LayerState> m_Layers = new Dictionary<int, LayerState>();
        readonly Dictionary<int, string> m_StateNames = new Dictionary<int, string>();
        float m_Manual;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized => runtimeAnimatorController != null;
        /// <summary>
        /// Always zero here, because no root motion is computed, unlike Unity.
        /// </summary>
        public Vector3 deltaPosition => Vector3.zero;

        // Unity's hash of a name (CRC-32).
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return (int)~crc;
        }

        float Now => (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time) + m_Manual;
        LayerState Layer(int layer)
        {
            if (!m_Layers.TryGetValue(layer, out LayerState s)) m_Layers[layer] = s = new LayerState { start = Now };
            return s;
        }
        float ClipLength(int hash)
        {
            if (runtimeAnimatorController != null && m_StateNames.TryGetValue(hash, out string n))
                foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                    if (c != null && c.name == n) return Mathf.Max(c.length, 0.0001f);
            return 1f;
        }
        AnimatorStateInfo Info(int hash, float start, float startNormalized)
        {
            float len = ClipLength(hash);
            return new AnimatorStateInfo
            {
                m_FullPath = hash, m_Name = hash, m_Length = len, m_Speed = speed,
                m_NormalizedTime = startNormalized + (Now - start) * speed / len
            };
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Remember(stateName); Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            // A layer of -1 means layer 0 here, where Unity plays the first state of that name
            // found on any layer.
            LayerState s = Layer(Math.Max(layer, 0));
            if (float.IsNegativeInfinity(normalizedTime) && s.hash == stateNameHash && !s.fading) return;
            s.hash = stateNameHash;
            s.fading = false;
            s.start = Now;
            s.startNormalized = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { CrossFade(stateName, normalizedTransitionDuration, -1, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { CrossFade(stateName, normalizedTransitionDuration, layer, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            Remember(stateName);
            CrossFade(StringToHash(stateName), normalizedTransitionDuration, layer, normalizedTimeOffset);
        }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            LayerState s = Layer(Math.Max(layer, 0));
            Settle(s);
            s.nextHash = stateHashName;
            s.nextStartNormalized = normalizedTimeOffset;
            s.fading = true;
            s.fadeEnd = Now + normalizedTransitionDuration * ClipLength(s.hash);
        }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { CrossFadeInFixedTime(stateName, fixedTransitionDuration, -1); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer)
        {
            Remember(stateName);
            LayerState s = Layer(Math.Max(layer, 0));
            Settle(s);
            s.nextHash = StringToHash(stateName);
            s.nextStartNormalized = 0f;
            s.fading = true;
            s.fadeEnd = Now + fixedTransitionDuration;
        }
        void Remember(string stateName)
        {
            int dot = stateName.LastIndexOf('.');
            string shortName = dot >= 0 ? stateName.Substring(dot + 1) : stateName;
            m_StateNames[StringToHash(stateName)] = shortName;
        }
        // A finished cross-fade makes its target the current state.
        void Settle(LayerState s)
        {
            if (!s.fading || Now < s.fadeEnd) return;
            s.fading = false;
            s.hash = s.nextHash;
            s.start = s.fadeEnd;
            s.startNormalized = s.nextStartNormalized;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            LayerState s = Layer(layerIndex);
            Settle(s);
            return Info(s.hash, s.start, s.startNormalized);
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            LayerState s = Layer(layerIndex);
            Settle(s);
            return s.fading ? Info(s.nextHash, s.fadeEnd, s.nextStartNormalized) : new AnimatorStateInfo();
        }

        /// <summary>
        /// A trigger set here stays true until ResetTrigger or Rebind, because no transition
        /// consumes it as one does in Unity.
        /// </summary>
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }
        public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Params[id] = false; }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => m_Params.TryGetValue(id, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        /// <summary>
        /// Ignores the damping and sets the value at once, where Unity moves toward it over
        /// dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => m_Params.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => m_Params.TryGetValue(id, out object v) && v is int i ? i : 0;

        /// <summary>
        /// Only moves this animator's clock forward, where Unity would evaluate the state machine
        /// and pose the model.
        /// </summary>
        public void Update(float deltaTime) { m_Manual += deltaTime; }
        public void Rebind()
        {
            m_Layers.Clear();
            m_Params.Clear();
        }
        public void StopPlayback() { }
    }

    public class Avatar : Object
    {
        /// <summary>
        /// Always true here, whatever the avatar holds.
        /// </summary>
        public bool isValid => true;
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
        internal float m_Start = -1f;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public float length => clip != null ? clip.length : 0f;
        public float time
        {
            get { return m_Start < 0f ? 0f : (Time.time - m_Start) * speed; }
            set { m_Start = Time.time - (speed != 0f ? value / speed : 0f); }
        }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
        internal bool Playing => enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever
            || (wrapMode == WrapMode.Default && m_Owner.wrapMode == WrapMode.Loop) || time < length);
    }

    // The legacy animation component.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationClip m_Clip;

        public AnimationClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); }
        }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public Bounds localBounds { get; set; }
        public bool isPlaying => m_States.Exists(s => s.Playing);

        public AnimationState this[string name] => m_States.Find(s => s.name == name);
        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = this[newName];
            if (s == null) m_States.Add(s = new AnimationState { m_Owner = this, name = newName });
            s.clip = clip;
            s.wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }
        /// <summary>
        /// The frame range is ignored, so the whole clip is added.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
        public bool IsPlaying(string name) => this[name] is AnimationState s && s.Playing;

        public bool Play() => m_Clip != null && Play(m_Clip.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in m_States) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// The fade length is ignored: the clip starts at once and the others on its layer stop,
        /// with no blend.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation) { if (this[animation] is AnimationState s) { s.enabled = true; s.time = 0f; } }
        /// <summary>
        /// The target weight and fade length are ignored; the state is just enabled from time zero.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength) { Blend(animation); }
        /// <summary>
        /// Plays at once, rather than after the playing clips end as Unity's queue would.
        /// </summary>
        public AnimationState PlayQueued(string animation) => Play(animation) ? this[animation] : null;
        public AnimationState PlayQueued(string animation, QueueMode queue) => PlayQueued(animation);
        public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.m_Start = -1f; } }
        public void Stop(string name) { if (this[name] is AnimationState s) { s.enabled = false; s.m_Start = -1f; } }
        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Rewind(string name) { if (this[name] is AnimationState s) s.time = 0f; }
        public void Sample() { }
        public IEnumerator GetEnumerator() => m_States.ToArray().GetEnumerator();
    }
}
