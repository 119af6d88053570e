// Stand-in for the Unity engine: cameras, renderers, text and textures. It draws nothing.
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended }
    public enum TextureFormat { ARGB32 }
    public enum FilterMode { Point, Bilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera mainCamera
        {
            get
            {
                GameObject g = GameObject.FindWithTag("MainCamera");
                return g == null ? null : g.camera;
            }
        }

        public float pixelWidth { get { return Screen.width * rect.width; } }
        public float pixelHeight { get { return Screen.height * rect.height; } }
        public float aspect { get { return pixelWidth / pixelHeight; } }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture2D mainTexture;
    }

    public class Renderer : Component
    {
        internal Material sharedMaterial;
        public bool enabled = true;

        /// <summary>
        /// Unlike Unity, which gives this renderer its own copy of the shared material on first
        /// read, this stub returns the shared material itself, making a new one only when there is
        /// none.
        /// </summary>
        public Material material
        {
            get
            {
                if (sharedMaterial == null)
                {
                    sharedMaterial = new Material();
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }

        /// <summary>A box on the transform's position, sized by its localScale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 half = transform.localScale * 0.5f;
                return new Bounds { min = transform.position - half, max = transform.position + half };
            }
        }
    }

    public struct Bounds
    {
        public Vector3 min;
        public Vector3 max;
    }

    public class Collider : Component
    {
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Texture2D : Object
    {
        Color[] pixels;
        int width;
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        /// <summary>
        /// Out-of-range coordinates throw here, where Unity clamps or repeats them according to
        /// wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }

        /// <summary>
        /// Empty body: Unity uploads the set pixels to the graphics card, while here SetPixel alone
        /// changes them.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>A TextAsset read from Resources/path.txt beside the binaries, or null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}
