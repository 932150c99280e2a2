// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI, UnityEngine.Events): they
// hold the values that the scripts set and read; a camera ray and Physics.Raycast find the active
// collider under a screen point. Nothing is drawn, heard or simulated beyond that.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public float mass = 1;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float steerAngle, brakeTorque, motorTorque, rpm;
    }

    public struct WheelHit { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, playOnAwake = true;
        private bool playing;
        private float playAt;

        /// <summary>
        /// Once the delay has passed, isPlaying stays true until Stop here, whereas in Unity it
        /// turns false when the clip ends.
        /// </summary>
        public bool isPlaying { get { return playing && Time.unscaledTime >= playAt; } }

        public void Play() { PlayDelayed(0); }

        public void PlayDelayed(float delay)
        {
            playing = true;
            playAt = Time.unscaledTime + delay;
        }

        public void Stop() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Animation : Behaviour
    {
        private string playing;

        /// <summary>
        /// Any name plays and returns true here, whereas Unity returns false when the object has no
        /// clip of that name.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) { return playing == name; }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public static Camera[] allCameras
        {
            get { return FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); }
        }

        /// <summary>A plain model: screen points are world x and y, looked at along z.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // The camera's own position and projection are ignored here, unlike Unity, where the
            // ray starts from the camera.
            return new Ray { origin = new Vector3(pos.x, pos.y, float.MinValue) };
        }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest enabled collider of an active object whose scale covers the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit
            {
                collider = Object.FindObjectsOfType<Collider>().Where(c => c.enabled && Covers(c.transform, ray.origin))
                    .OrderBy(c => c.transform.position.z).FirstOrDefault()
            };
            return hitInfo.collider != null;
        }

        static bool Covers(Transform t, Vector3 p)
        {
            return Math.Abs(p.x - t.position.x) <= t.localScale.x / 2 && Math.Abs(p.y - t.position.y) <= t.localScale.y / 2;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        private float current;

        /// <summary>Kept between minValue and maxValue, as Unity's slider does.</summary>
        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }
}
