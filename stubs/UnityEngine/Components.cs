// A stand-in for the Unity engine, not Unity itself: art is blank named placeholders, renderers
// draw nothing, and audio plays nothing but writes a line to standard output.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object
    {
        public int samples;
        public int frequency;
    }

    /// <summary>
    /// Makes its object fall under gravity; there is no other physics.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Play(0); }

        public void Play(ulong delay)
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name + (delay > 0 ? " after " + delay + " samples" : ""));
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }
    }

    /// <summary>
    /// Looks along +z; screen units are world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
        }
    }
}
