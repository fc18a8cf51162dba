// Stand-in for the Unity engine's cameras, colliders, rigidbodies, lights, GUI textures, audio
// sources and gizmos (not the engine itself): a plain perspective camera, box colliders, forces
// integrated each physics step with trigger entry, and gizmos recorded for the host.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's cameras, colliders, rigidbodies and gizmos over the Engine's active
    /// objects. Cameras project through a plain field-of-view frustum, box colliders answer ray
    /// hits and overlaps, and Physics.Step integrates rigidbody forces and reports trigger overlaps
    /// to the Engine.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first active, enabled camera on an object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.ActiveObjects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        private Vector3 ViewDirection(Vector3 screenPoint)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            float nx = screenPoint.x / Screen.width * 2f - 1f;
            float ny = screenPoint.y / Screen.height * 2f - 1f;
            return new Vector3(nx * tan * aspect, ny * tan, 1f);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.rotation * ViewDirection(position));
        }

        /// <summary>The world point at the screen point, position.z units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * (ViewDirection(position) * position.z);
        }

        /// <summary>The screen point of a world point; z is its depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = (float)Screen.width / Screen.height;
            float nx = local.x / (local.z * tan * aspect);
            float ny = local.y / (local.z * tan);
            return new Vector3((nx + 1f) / 2f * Screen.width, (ny + 1f) / 2f * Screen.height, local.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>The box's size, centred on the object.</summary>
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Treats both boxes as axis-aligned and ignores rotation. In Unity, box colliders turn
        /// with their transforms.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }

        internal bool Hit(Ray ray, out float distance)
        {
            Quaternion inverse = Quaternion.Inverse(transform.rotation);
            Vector3 o = inverse * (ray.origin - transform.position);
            Vector3 d = inverse * ray.direction;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (Math.Abs(os[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - os[i]) / ds[i], t2 = (half[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || far < 0) return false;
            distance = Math.Max(near, 0);
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        /// <summary>Radians a second about each axis.</summary>
        public Vector3 angularVelocity;
        private Vector3 force;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 f)
        {
            force = force + f;
        }

        public void AddRelativeForce(Vector3 f)
        {
            force = force + transform.rotation * f;
        }

        /// <summary>
        /// Moves a body with no gravity and no collision response. Unity's rigidbodies fall under
        /// gravity by default and are pushed apart by other colliders.
        /// </summary>
        internal void Step(float dt)
        {
            velocity = velocity + force * (dt / mass);
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
            Vector3 turn = angularVelocity * (dt * 180f / Mathf.PI);
            transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * transform.rotation;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || !c.Hit(ray, out float d) || d >= best) continue;
                best = d;
                hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
            }
            return hitInfo.collider != null;
        }

        internal static void Step()
        {
            List<Collider> triggers = new List<Collider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (GameObject go in Engine.ActiveObjects())
            {
                Collider c = go.GetComponent<Collider>();
                if (c != null && c.enabled && c.isTrigger) triggers.Add(c);
                Rigidbody r = go.GetComponent<Rigidbody>();
                if (r != null) bodies.Add(r);
            }
            foreach (Rigidbody r in bodies)
            {
                r.Step(Time.deltaTime);
                Collider own = r.GetComponent<Collider>();
                if (own == null || !own.enabled) continue;
                foreach (Collider t in triggers)
                {
                    if (t != own && !r.destroyed && !t.destroyed) Engine.TriggerCheck(own, t, own.Overlaps(t));
                }
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        /// <summary>What the last gizmo pass drew, a line each.</summary>
        public static readonly List<string> lines = new List<string>();

        private static string Colour()
        {
            return string.Format(CultureInfo.InvariantCulture, "rgb({0:0.##},{1:0.##},{2:0.##})", color.r, color.g, color.b);
        }

        /// <summary>
        /// Records a text line for the host instead of drawing the line in a scene view, as Unity
        /// does.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            lines.Add("line " + from + " " + to + " " + Colour());
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            lines.Add("wire sphere " + center + " r=" + radius.ToString(CultureInfo.InvariantCulture) + " " + Colour());
        }
    }
}
