// Stand-in for the Unity 4 engine: the components the scripts use. There is no renderer, sound or
// physics here: sounds and animations print what the player would play.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic, one screen pixel to one world unit from the camera's position.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var o = GameObject.FindWithTag("MainCamera");
                return o == null ? null : o.camera;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var r = transform.rotation;
            return new Ray(transform.position + r * Vector3.right * position.x + r * Vector3.up * position.y, transform.forward);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        /// <summary>There is no sound engine to end a clip: once started, a source plays on.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + " plays " + (clip ? clip.name : "nothing"));
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

        /// <summary>Stands for a clip imported with the model.</summary>
        public void AddClip(string clipName, float length)
        {
            clips[clipName] = new AnimationState { length = length };
        }

        public AnimationState this[string clipName] { get { return clips[clipName]; } }

        public void Play(string clipName)
        {
            Debug.Log(name + " plays animation " + clipName);
        }
    }
}
