// Stand-in for the Unity engine's rendering: nothing is drawn. Renderers, materials, lights, meshes,
// cameras and GUI keep their values so that the scripts can read them back; GUI.Button is true when the
// mouse went down inside its rect this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Cubemap : Texture { }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            foreach (var e in source.floats) floats[e.Key] = e.Value;
            foreach (var e in source.colors) colors[e.Key] = e.Value;
            foreach (var e in source.offsets) offsets[e.Key] = e.Value;
        }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0f; }
        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { return colors.TryGetValue(property, out Color v) ? v : Color.white; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>The renderer's own copy of sharedMaterial, made on first use.</summary>
        public Material material
        {
            get
            {
                if (own == null || own != sharedMaterial) { own = sharedMaterial == null ? new Material() : new Material(sharedMaterial); own.name = sharedMaterial?.name + " (Instance)"; sharedMaterial = own; }
                return own;
            }
            set { sharedMaterial = own = value; }
        }
        /// <summary>
        /// Only one material is kept. Reading gives a one-element array and setting keeps only the
        /// first element, while Unity's renderers hold one material for each submesh.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
    }
    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        /// <summary>Joins the meshes' vertices, each moved by its matrix.</summary>
        public void CombineMeshes(CombineInstance[] combine)
        {
            List<Vector3> all = new List<Vector3>();
            foreach (CombineInstance c in combine)
                if (c.mesh != null)
                    foreach (Vector3 v in c.mesh.vertices) all.Add(c.transform.MultiplyPoint3x4(v));
            vertices = all.ToArray();
        }
    }
    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class ReflectionProbe : Behaviour
    {
        public int renders;
        public int RenderProbe() { return ++renders; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
        /// <summary>The first enabled camera, on an active object, tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.AllObjects())
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                        foreach (Camera c in go.GetComponents<Camera>())
                            if (c.enabled) return c;
                return null;
            }
        }
        /// <summary>A perspective ray from the camera through a pixel of the screen.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            float x = (2 * pos.x / Screen.width - 1) * tan * aspect, y = (2 * pos.y / Screen.height - 1) * tan;
            // The ray starts at the camera's position, while Unity's ScreenPointToRay starts it on
            // the near clip plane.
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Play does nothing here, while in Unity it starts the system emitting particles.
        /// </summary>
        public void Play() { }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public static class GUI
    {
        /// <summary>True when the mouse went down inside the rect this frame; GUI's y runs down from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            if (!Input.GetMouseButtonDown(0)) return false;
            return position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
        public static void Label(Rect position, string text) { }
    }
}
