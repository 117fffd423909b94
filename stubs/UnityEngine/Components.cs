// Stand-in for Unity's built-in components and assets (Camera, Renderer, Material, Animation,
// AudioSource, ParticleSystem, Collider2D, TextMesh, Sprite, Texture, AudioClip). Not Unity: each
// keeps the state the scripts read or set, and ToString prints what a person would see of it.
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { internal Sprite() { } }

    public class Texture : Object { internal Texture() { } }

    public class AudioClip : Object { internal AudioClip() { } }

    /// <summary>World and screen map onto each other: the camera's position is the screen's
    /// centre and orthographicSize is half the screen's height in world units.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 5f;

        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2f * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float k = Screen.height / (2f * orthographicSize);
            var c = transform.position;
            return new Vector3(Screen.width / 2f + (w.x - c.x) * k, Screen.height / 2f + (w.y - c.y) * k, w.z - c.z);
        }

        public override string ToString() => "Camera rect " + rect + ", orthographicSize " + orthographicSize;
    }

    public class Material
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material shared;

        public Material material => shared ??= new Material();

        public override string ToString() => "Renderer color " + material.color + ", texture " + (material.mainTexture ? material.mainTexture.name : "none");
    }

    public class Animation : Behaviour
    {
        string clip;

        public bool isPlaying => clip != null;

        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }

        public void Stop() => clip = null;

        public override string ToString() => "Animation " + (isPlaying ? "playing " + clip : "stopped");
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>Writes what a person would hear.</summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound: " + (clip ? clip.name : "none"));
        }

        public void Pause() => isPlaying = false;

        public override string ToString() => "AudioSource " + (clip ? clip.name + " " : "") + (isPlaying ? "playing" : "paused");
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public override string ToString() => "ParticleSystem " + (isPlaying ? "playing" : "stopped");
    }

    public class Collider2D : Behaviour { }

    public class TextMesh : Component { }
}
