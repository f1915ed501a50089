// Stand-in for Unity's sound, animation, physics and sprite components: AudioSource, AudioClip,
// Animator, Rigidbody2D, SpriteRenderer and Sprite. Nothing is heard or drawn; each keeps what
// the game asked of it.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length = 1)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        /// <summary>What it played last, and at which volume.</summary>
        public AudioClip lastClip;
        public float lastVolume;
        float playedAt;

        public bool isPlaying { get { return lastClip != null && Time.time < playedAt + lastClip.length; } }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (clip == null)
            {
                PlayerLoop.errors.Add(new ArgumentNullException(nameof(clip), "PlayOneShot was called with a null AudioClip."));
                return;
            }
            lastClip = clip;
            lastVolume = volume * volumeScale;
            playedAt = Time.time;
        }
    }

    /// <summary>A clip that a trigger starts: its state lasts the length given, then the clip
    /// event is sent and the animator goes back to its resting state.</summary>
    public class AnimatorClip
    {
        public string trigger, state, clipEvent;
        public float length = 1;
    }

    /// <summary>An animator cut down to what the scene's clips do: a resting state whose clip loops,
    /// with an event at the end of each loop, and clips that triggers start.</summary>
    public class Animator : Behaviour
    {
        public string restState = "";
        public float loopLength;
        public string loopEvent;
        public AnimatorClip[] clips = new AnimatorClip[0];
        public string lastTrigger;
        AnimatorClip playing;
        float clipTime;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            AnimatorClip clip = clips.FirstOrDefault(c => c.trigger == name);
            if (clip == null) return;
            playing = clip;
            clipTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(playing != null ? playing.state : restState);
        }

        void OnEnable()
        {
            playing = null;
            clipTime = 0;
        }

        internal void Advance(float deltaTime)
        {
            clipTime += deltaTime;
            if (playing != null)
            {
                if (clipTime < playing.length) return;
                string clipEvent = playing.clipEvent;
                playing = null;
                clipTime = 0;
                if (clipEvent != null) gameObject.SendMessage(clipEvent);
            }
            else if (loopLength > 0 && clipTime >= loopLength)
            {
                clipTime -= loopLength;
                if (loopEvent != null) gameObject.SendMessage(loopEvent);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        public AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) { return state == name; }
    }

    public class Rigidbody2D : Behaviour
    {
        public Vector2 velocity;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}
