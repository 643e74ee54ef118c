// Stand-in for Unity's engine API (rendering components: Camera, Shader, Material, Renderer, Collider, Canvas).
// Not Unity: nothing is drawn; these hold what is set on them. Written from the callers in src/.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        /// <summary>The enabled camera tagged "MainCamera", else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                var cams = EngineLoop.objects.Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToList();
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }

        // Perspective projection onto the screen (pixels, origin bottom-left); z is the distance along the view direction.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var f = (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
            return new Vector3(Screen.width / 2f + p.x * f / z, Screen.height / 2f + p.y * f / z, p.z);
        }
    }

    public class Canvas : Behaviour { }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
        }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        internal Renderer owner; // the renderer this material is the own instance of
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        Bounds? fixedBounds;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial
        {
            get => mats.Length > 0 ? mats[0] : null;
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }

        /// <summary>The renderer's own copy of its first material (made on first use, as in Unity).</summary>
        public Material material
        {
            get => mats.Length > 0 ? Own(0) : null;
            set { sharedMaterial = value; if (value != null) value.owner = this; }
        }
        public Material[] materials { get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); } }
        Material Own(int i)
        {
            if (mats[i] != null && mats[i].owner != this) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)", owner = this };
            return mats[i];
        }

        /// <summary>World bounds: what was set, else a unit cube at the transform scaled by it.</summary>
        public Bounds bounds { get => fixedBounds ?? new Bounds(transform.position, transform.lossyScale); set => fixedBounds = value; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size));
    }
}
