// Stand-in for the Unity engine: the components and assets that the scripts use. Nothing is drawn or
// simulated beyond boxes for bounds and straight-line agents.
using System.Collections.Generic;

namespace UnityEngine {
    public class Collider : Component {
        public bool isTrigger;
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class BoxCollider : Collider {
    }

    public class Rigidbody : Component {
    }

    public class Renderer : Component {
        Material cachedMaterial;

        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
        public Material material { get { return cachedMaterial ?? (cachedMaterial = new Material()); } }

        // Nothing is drawn here, so the block is not kept.
        public void SetPropertyBlock(MaterialPropertyBlock properties) {
        }
    }

    public class MeshRenderer : Renderer {
    }

    public class Material : Object {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color color) ? color : Color.clear; }
    }

    // Nothing reads a block here, so its values are not kept.
    public class MaterialPropertyBlock {
        public void Clear() { }
        public void AddFloat(int nameID, float value) { }
    }

    public static class Shader {
        static Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name) {
            if (!ids.ContainsKey(name)) {
                ids[name] = ids.Count + 1;
            }

            return ids[name];
        }
    }

    public static class Gizmos {
        // Gizmos are drawn in the editor only.
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class AudioClip : Object {
        public AudioClip(string name) {
            this.name = name;
        }
    }

    // What is played goes to Host.heard by clip name; a source that was played stays playing.
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Host.heard.Add(clip.name);
        }

        public void PlayOneShot(AudioClip oneShot) { Host.heard.Add(oneShot.name); }
    }

    public class Animator : Behaviour {
        public float speed = 1;
        Dictionary<string, bool> bools;

        public void SetBool(string name, bool value) {
            bools = bools ?? new Dictionary<string, bool>();
            bools[name] = value;
        }

        public bool GetBool(string name) { return bools != null && bools.ContainsKey(name) && bools[name]; }
    }

    // Moves its transform straight toward the destination at speed, each frame after Update.
    public class NavMeshAgent : Behaviour {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;
        bool stopped;

        public void SetDestination(Vector3 target) { destination = target; }
        public void Stop() { stopped = true; }

        internal void Move() {
            if (stopped || destination == null) {
                return;
            }

            Vector3 way = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
        }
    }

    public class Camera : Behaviour {
    }

    public class GUITexture : Behaviour {
        public Texture2D texture;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour {
        public string text;
    }

    public class GUISkin : Object {
    }

    public class Texture2D : Object {
        public int width, height;

        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }
    }
}
