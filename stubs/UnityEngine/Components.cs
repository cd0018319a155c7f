// Stand-in for the Unity engine: cameras, rays against sphere colliders, renderers, animators, audio,
// art assets and the cursor. Nothing is drawn or heard; each keeps the state a script sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed 1920 by 1080 screen and 60-degree field of view, unlike Unity, which uses the real
        /// screen size and the camera's own field of view.
        /// </summary>
        const float Width = 1920, Height = 1080, FieldOfView = 60;

        /// <summary>The camera on the first active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        float Focal { get { return Height / 2 / (float)Math.Tan(FieldOfView * Mathf.Deg2Rad / 2); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var direction = new Vector3((position.x - Width / 2) / Focal, (position.y - Height / 2) / Focal, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Width / 2 + p.x / p.z * Focal, Height / 2 + p.y / p.z * Focal, p.z);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    /// <summary>The only collider here: a sphere around the object's position.</summary>
    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray, float.PositiveInfinity, ~0, out hitInfo); }

        public static bool Raycast(Ray ray, float maxDistance, LayerMask layerMask)
        {
            RaycastHit hit;
            return Cast(ray, maxDistance, layerMask.value, out hit);
        }

        /// <summary>The nearest active sphere collider on a layer in mask that the ray enters within maxDistance.</summary>
        static bool Cast(Ray ray, float maxDistance, int mask, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = maxDistance };
            foreach (SphereCollider sphere in Object.FindObjectsOfType<SphereCollider>())
            {
                if ((mask & (1 << sphere.gameObject.layer)) == 0)
                    continue;
                // Uses the object's position and an unscaled radius, whereas Unity offsets a
                // sphere collider by its center and scales its radius by the transform.
                Vector3 toCentre = sphere.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float miss = Vector3.Dot(toCentre, toCentre) - along * along;
                float r2 = sphere.radius * sphere.radius;
                if (miss > r2)
                    continue;
                float d = along - (float)Math.Sqrt(r2 - miss);
                // A ray that starts inside a sphere hits its far side here, while Unity's raycasts
                // do not detect colliders that contain the ray's origin.
                if (d < 0)
                    d = along + (float)Math.Sqrt(r2 - miss);
                if (d >= 0 && d <= hit.distance)
                    hit = new RaycastHit { transform = sphere.transform, distance = d };
            }
            return hit.transform != null;
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>Keeps the speed and the parameters that scripts set, so they can be read back.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
        public float GetFloat(string name) { float v; return parameters.TryGetValue(name, out v) ? v : 0; }
        public bool GetBool(string name) { return GetFloat(name) != 0; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    /// <summary>Plays from Play until Stop or the end of its clip, by game time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        double started = -1;

        public void Play() { started = Engine.now; }
        public void Stop() { started = -1; }

        public bool isPlaying { get { return started >= 0 && clip != null && Engine.now - started < clip.length; } }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture2D : Object
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class Canvas : Behaviour
    {
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>The texture last set, for the host to show.</summary>
        public static Texture2D current { get; internal set; }

        /// <summary>
        /// The hotspot and cursor mode are ignored here, unlike Unity, which uses both.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
    }
}
