// Stand-in for the Unity engine: the vector, rotation, colour and random types that the scripts use.
namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static Vector3 operator *(float k, Vector3 a) { return a * k; }
        public static Vector3 operator /(Vector3 a, float k) { return new Vector3(a.x / k, a.y / k, a.z / k); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 && this == (Vector3) other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
    }

    // A rotation without roll, kept as its pitch and yaw in degrees (x, then y, as the engine's euler order).
    public struct Quaternion {
        Vector3 angles;

        public static Quaternion identity { get { return new Quaternion(); } }
        public Vector3 eulerAngles { get { return angles; } }

        public static Quaternion LookRotation(Vector3 forward) {
            Vector3 f = forward.normalized;
            return new Quaternion { angles = new Vector3(-(float) System.Math.Asin(f.y), (float) System.Math.Atan2(f.x, f.z), 0) * Mathf.Rad2Deg };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) {
            float pitch = q.angles.x * Mathf.Deg2Rad, yaw = q.angles.y * Mathf.Deg2Rad;
            Vector3 a = new Vector3(v.x, v.y * Mathf.Cos(pitch) - v.z * Mathf.Sin(pitch), v.y * Mathf.Sin(pitch) + v.z * Mathf.Cos(pitch));
            return new Vector3(a.x * Mathf.Cos(yaw) + a.z * Mathf.Sin(yaw), a.y, a.z * Mathf.Cos(yaw) - a.x * Mathf.Sin(yaw));
        }
    }

    public static class Mathf {
        public const float Deg2Rad = (float) (System.Math.PI / 180);
        public const float Rad2Deg = (float) (180 / System.Math.PI);

        public static float Sin(float f) { return (float) System.Math.Sin(f); }
        public static float Cos(float f) { return (float) System.Math.Cos(f); }
        public static float Sqrt(float f) { return (float) System.Math.Sqrt(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int RoundToInt(float f) { return (int) System.Math.Round(f, System.MidpointRounding.ToEven); }
    }

    public static class Random {
        static System.Random random = new System.Random();

        // Integers: max is left out; floats: both ends may come.
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float) random.NextDouble() * (max - min); }

        public static Vector2 insideUnitCircle {
            get {
                double angle = random.NextDouble() * 2 * System.Math.PI, length = System.Math.Sqrt(random.NextDouble());
                return new Vector2((float) (length * System.Math.Cos(angle)), (float) (length * System.Math.Sin(angle)));
            }
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }

        public static Color Lerp(Color a, Color b, float t) {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public struct Color32 {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Bounds {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents { get { return size / 2; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void Encapsulate(Bounds other) {
            Vector3 lo = new Vector3(Mathf.Min(min.x, other.min.x), Mathf.Min(min.y, other.min.y), Mathf.Min(min.z, other.min.z));
            Vector3 hi = new Vector3(Mathf.Max(max.x, other.max.x), Mathf.Max(max.y, other.max.y), Mathf.Max(max.z, other.max.z));
            center = (lo + hi) / 2;
            size = hi - lo;
        }

        public bool Contains(Vector3 p) {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        public bool Intersects(Bounds o) {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }
}
