// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener): no sound is made; a source holds its
// values and plays on the clock: isPlaying from Play until the clip's length has passed (at its pitch), or
// until it is disabled; a looping source plays on.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }
        // The host makes the clips that the game's objects are wired to.
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume;

        static AudioListener() { volume = 1; Engine.Resetting += () => volume = 1; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float spatialBlend;
        float vol = 1, pit = 1;
        [NonSerialized] bool playing;
        [NonSerialized] float startPos, startAt;

        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
        public float pitch
        {
            get => pit;
            set { startPos = Played; startAt = Time.unscaledTime; pit = value; }
        }

        float Played => playing ? startPos + (Time.unscaledTime - startAt) * pit : startPos;
        public bool isPlaying => playing && isActiveAndEnabled && clip != null && clip.length > 0 && (loop || Played < clip.length);
        public float time => isPlaying ? Played % clip.length : 0;

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            playing = true; startPos = 0; startAt = Time.unscaledTime;
        }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
