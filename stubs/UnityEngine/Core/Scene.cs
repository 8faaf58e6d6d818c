// Stand-ins for Unity's cameras, renderers and physics (Unity engine). Cameras and render textures only store their
// settings (nothing is drawn); Renderer.bounds is the world box of the renderer's local box through the transform
// chain; Physics.RaycastAll tests the enabled colliders of the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectsByType<Camera>(FindObjectsSortMode.InstanceID).FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        public float fieldOfView { get; set; } = 60f;

        public int cullingMask { get; set; } = -1;

        public RenderTexture targetTexture { get; set; }

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        public Color backgroundColor { get; set; }

        public float depth { get; set; }

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        public bool allowHDR { get; set; }

        public bool allowMSAA { get; set; }

        public void Render()
        {
        }

        /// <summary>
        /// This is always a perspective projection onto the full Screen size. Unlike Unity, it
        /// ignores orthographic, targetTexture and the camera's viewport rect.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float pixelsPerUnit = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) / local.z;
            return new Vector3(Screen.width * 0.5f + local.x * pixelsPerUnit, Screen.height * 0.5f + local.y * pixelsPerUnit, local.z);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class RenderTexture : Object
    {
        private bool _created;

        /// <summary>
        /// The depth and format arguments are dropped, whereas Unity keeps them on the texture.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }

        public int height { get; }

        public bool IsCreated()
        {
            return _created;
        }

        public bool Create()
        {
            _created = true;
            return true;
        }

        public void Release()
        {
            _created = false;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        // The renderer's box in its own transform's space.
        public Bounds localBounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);

        public Bounds bounds
        {
            get
            {
                Vector3 e = localBounds.extents;
                var box = new Bounds(transform.TransformPoint(localBounds.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    box.Encapsulate(transform.TransformPoint(localBounds.center + corner));
                }

                return box;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public enum QueryTriggerInteraction
    {
        Ignore = 1
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider { get; set; }
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// This is get-only and always false, so no collider is a trigger and the trigger filter in
        /// Physics.RaycastAll never skips one. Unity's isTrigger can be set.
        /// </summary>
        public bool isTrigger { get; }

        // Distance along the unit direction to where the ray enters this collider, and the surface normal there.
        internal abstract bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 lo = transform.InverseTransformPoint(origin) - center;
            Vector3 ld = transform.InverseTransformPoint(origin + direction) - center - lo;
            float[] o = { lo.x, lo.y, lo.z };
            float[] d = { ld.x, ld.y, ld.z };
            float[] half = { size.x * 0.5f, size.y * 0.5f, size.z * 0.5f };
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < -half[i] || o[i] > half[i])
                    {
                        distance = 0f;
                        normal = Vector3.zero;
                        return false;
                    }

                    continue;
                }

                float t1 = (-half[i] - o[i]) / d[i];
                float t2 = (half[i] - o[i]) / d[i];
                if (Mathf.Min(t1, t2) > near)
                {
                    near = Mathf.Min(t1, t2);
                    axis = i;
                }

                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }

            distance = near;
            float side = d[axis] > 0f ? -1f : 1f;
            normal = transform.TransformDirection(new Vector3(axis == 0 ? side : 0f, axis == 1 ? side : 0f, axis == 2 ? side : 0f)).normalized;
            return near <= far && near >= 0f;
        }
    }

    /// <summary>
    /// It only stores values: nothing moves the body or applies gravity or velocity, unlike Unity's
    /// physics step.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        public Vector3 linearVelocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public bool useGravity { get; set; } = true;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// A ray never hits this collider here, while Unity's raycasts do hit a
        /// CharacterController's capsule.
        /// </summary>
        internal override bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return false;
        }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            Vector3 dir = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsByType<Collider>(FindObjectsSortMode.None))
            {
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0
                    && !(c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)
                    && c.Hit(origin, dir, out float distance, out Vector3 normal) && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { point = origin + dir * distance, normal = normal, distance = distance, collider = c });
                }
            }

            return hits.ToArray();
        }
    }
}
