// Stand-in for the Unity engine (see README.md): sound, animation, rendering and UI components, which keep their state only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool ignoreListenerPause;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets a flag that stays true until Stop; in Unity isPlaying turns false by
        /// itself when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> Parameters => parameters;

        /// <summary>
        /// A trigger stays true here once set; in Unity a transition consumes and resets it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public bool GetBool(string name) => Get<bool>(name);

        public float GetFloat(string name) => Get<float>(name);

        public int GetInteger(string name) => Get<int>(name);

        T Get<T>(string name) => parameters.TryGetValue(name, out var v) && v is T t ? t : default;
    }

    public class Animation : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material;
        public Material sharedMaterial => material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }

    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixerSnapshot : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Material material;
    }
}

namespace TMPro
{
    public enum FontStyles { Normal = 0, Strikethrough = 64 }

    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
        public FontStyles fontStyle;
    }
}
