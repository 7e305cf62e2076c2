// Stand-in for the Unity engine (written from the scripts' calls, not the engine's code): vectors
// and an orthographic camera that maps screen pixels to world units and back.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public class Camera : Behaviour
    {
        // Half the height of the view in world units, and the screen's size in pixels.
        public float orthographicSize = 5;
        public int pixelWidth = 1024, pixelHeight = 1024;

        public static Camera main { get { return FindObjectsOfType<Camera>(false).FirstOrDefault(c => c.enabled); } }

        float UnitsPerPixel { get { return 2 * orthographicSize / pixelHeight; } }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (point.x - pixelWidth / 2f) * UnitsPerPixel,
                eye.y + (point.y - pixelHeight / 2f) * UnitsPerPixel, eye.z + point.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            return new Vector3((point.x - eye.x) / UnitsPerPixel + pixelWidth / 2f,
                (point.y - eye.y) / UnitsPerPixel + pixelHeight / 2f, point.z - eye.z);
        }
    }
}
