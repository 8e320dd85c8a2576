// Stand-in for the Unity engine: objects, game objects, components and their engine null.
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) {
            bool aNull = (object) a == null || a.destroyed, bNull = (object) b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Compares references only, so a destroyed object is not Equals(null) in this stub, while
        /// Unity's Equals uses the same engine-null test as ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) {
            // Only a GameObject can be cloned in this stub, and a component throws
            // InvalidCastException; Unity instead clones the component's game object and returns
            // the copied component.
            Transform source = ((GameObject) original).transform;
            return Instantiate(original, source.position, source.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject clone = ((GameObject) original).Clone();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.Wake(clone);
            return clone;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float seconds) { Host.destroys.Add((obj, Time.time + seconds)); }

        // Game objects alone are destroyed here, each with its children.
        public static void DestroyImmediate(Object obj) { ((GameObject) obj).Kill(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return Find<T>(true).ToArray(); }

        public static T FindObjectOfType<T>() where T : Object {
            List<T> found = Find<T>(true);
            return found.Count > 0 ? found[0] : null;
        }

        internal static List<T> Find<T>(bool activeOnly) where T : Object {
            var found = new List<T>();
            foreach (GameObject gameObject in GameObject.all) {
                if (activeOnly && !gameObject.activeInHierarchy) {
                    continue;
                }

                if (gameObject is T) {
                    found.Add(gameObject as T);
                }

                foreach (Component component in gameObject.components) {
                    if (component is T) {
                        found.Add(component as T);
                    }
                }
            }

            return found;
        }
    }

    public static class Resources {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Object.Find<T>(false).ToArray(); }

        public static T Load<T>(string path) where T : Object {
            // Returns the first object of type T whose name equals path, scene objects included,
            // or null; Unity instead loads an asset from a Resources folder by its path.
            return Object.Find<T>(false).Find(found => found.name == path);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute {
        public System.Type[] types;

        public RequireComponent(params System.Type[] types) {
            this.types = types;
        }
    }

    public sealed class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name, params System.Type[] components) {
            this.name = name;
            activeSelf = true;
            all.Add(this);
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            foreach (System.Type type in components) {
                AddComponent(type);
            }
        }

        public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

        public Component AddComponent(System.Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                foreach (System.Type requiredType in required.types) {
                    if (GetComponent(requiredType) == null) {
                        AddComponent(requiredType);
                    }
                }
            }

            var component = (Component) System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!Host.building && activeInHierarchy) {
                Host.Wake(component);
            }

            return component;
        }

        public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

        Component GetComponent(System.Type type) {
            return components.Find(component => type.IsInstanceOfType(component));
        }

        public T GetComponentInChildren<T>() where T : Component {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }

        // This object's components, then those of its active children, depth first.
        public T[] GetComponentsInChildren<T>() where T : Component {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found) where T : Component {
            foreach (Component component in components) {
                if (component is T) {
                    found.Add((T) component);
                }
            }

            foreach (Transform child in transform.children) {
                if (child.gameObject.activeSelf) {
                    child.gameObject.Collect(found);
                }
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value) {
            if (value == activeSelf) {
                return;
            }

            List<GameObject> wasActive = Subtree().FindAll(gameObject => gameObject.activeInHierarchy);
            activeSelf = value;
            if (value) {
                Host.Wake(this);
            } else {
                foreach (GameObject gameObject in wasActive) {
                    foreach (Behaviour behaviour in gameObject.components.FindAll(component => component is Behaviour)) {
                        if (behaviour.awoken && behaviour.enabled) {
                            Host.Send(behaviour, "OnDisable");
                        }
                    }
                }
            }
        }

        internal List<GameObject> Subtree() {
            var subtree = new List<GameObject> { this };
            foreach (Transform child in transform.children) {
                subtree.AddRange(child.gameObject.Subtree());
            }

            return subtree;
        }

        // A copy with its children and a field copy of each component; nothing is woken yet.
        internal GameObject Clone() {
            var clone = new GameObject(name);
            clone.activeSelf = activeSelf;
            clone.tag = tag;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components) {
                if (!(component is Transform)) {
                    clone.components.Add(component.CloneFor(clone));
                }
            }

            foreach (Transform child in transform.children) {
                GameObject childClone = child.gameObject.Clone();
                childClone.name = child.gameObject.name;
                childClone.transform.parent = clone.transform;
                childClone.transform.localPosition = child.localPosition;
                childClone.transform.rotation = child.rotation;
            }

            return clone;
        }

        /// <summary>
        /// Marks the subtree destroyed and unlinks it without sending OnDisable or OnDestroy, which
        /// Unity calls when an object is destroyed.
        /// </summary>
        internal void Kill() {
            if (transform.parent != null) {
                transform.parent.children.Remove(transform);
            }

            foreach (GameObject gameObject in Subtree()) {
                gameObject.destroyed = true;
                all.Remove(gameObject);
                foreach (Component component in gameObject.components) {
                    component.destroyed = true;
                }
            }
        }
    }

    public class Component : Object {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        internal Component CloneFor(GameObject owner) {
            // A shallow copy, so fields that point at objects in the original hierarchy still
            // point at the originals; Unity's Instantiate remaps such references to the copies.
            var clone = (Component) MemberwiseClone();
            clone.gameObject = owner;
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            set {
                if (value != isEnabled && awoken && gameObject.activeInHierarchy) {
                    Host.Send(this, value ? "OnEnable" : "OnDisable");
                }

                isEnabled = value;
            }
        }

        internal bool live { get { return !destroyed && isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float seconds) {
            Host.invokes.Add((this, methodName, Time.time + seconds));
        }
    }

    public class Transform : Component {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        // Only the parent's translation is passed on to its children.
        public Vector3 position {
            // Unlike Unity, a parent's rotation and localScale never move or scale its children
            // here.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }

                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }

                position = world;
            }
        }
    }
}
