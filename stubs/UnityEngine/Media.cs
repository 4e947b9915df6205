// A stand-in for the Unity engine: audio that only keeps time, sprites and texts that only keep their values.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }
        bool paused;

        public void Play()
        {
            time = 0f;
            paused = false;
            isPlaying = true;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            isPlaying = true;
        }

        /// <summary>A playing source's time goes on with the frames; at the clip's end it stops there.</summary>
        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds;
            if (time < clip.length) return;
            time = clip.length;
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
