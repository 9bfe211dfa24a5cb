// Stand-in for the Unity engine's media, not rendered: animator parameters, sounds, clips and
// sprites, each change printed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => Engine.Show(this.name, "trigger " + name);

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value)
                return;
            bools[name] = value;
            Engine.Show(this.name, name + " " + Engine.Format(value));
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AnimationClip : Object
    {
        public float length;

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        // A blank placeholder sound lasts one second.
        const float ClipLength = 1f;
        public AudioClip clip;
        bool muted;
        float playedAt = float.MinValue;

        /// <summary>
        /// Every clip counts as one second long, unlike Unity, where playing lasts as long as the
        /// clip.
        /// </summary>
        public bool isPlaying => Time.realtimeSinceStartup - playedAt < ClipLength;

        public bool mute
        {
            get => muted;
            set => Engine.Change(ref muted, value, name, "mute " + Engine.Format(value));
        }

        public void Play()
        {
            playedAt = Time.realtimeSinceStartup;
            Engine.Show(name, "plays " + (clip == null ? "nothing" : clip.name));
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Behaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set => Engine.Change(ref shown, value, name, "sprite " + (value == null ? "none" : value.name));
        }
    }
}
