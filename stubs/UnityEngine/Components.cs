// A plain stand-in for the Unity engine (not Unity itself): physics, rendering, sound and resources. Art and sound are
// blank placeholders that are only named; a sound prints a line naming its clip, standing for the speaker.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
        internal Vector2 force;

        /// <summary>
        /// Pushes the body (mass 1) at the next physics step.
        /// </summary>
        public void AddForce(Vector2 push)
        {
            force = force + push;
        }
    }

    /// <summary>
    /// A box of this size around the object's position plus the offset.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class RuntimeAnimatorController : Object
    {
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    /// <summary>
    /// Plays its controller's events from time 0 each time it is enabled or its object is activated.
    /// </summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        internal bool playing;
        internal float time;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first camera that is active in the hierarchy.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject obj in Engine.objects)
                {
                    Camera camera = obj.GetComponent<Camera>();
                    if (camera != null && camera.enabled && obj.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("[sound] " + clip.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    /// <summary>
    /// Returns what the host registered under a path (Engine.AddResource), else null.
    /// </summary>
    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
