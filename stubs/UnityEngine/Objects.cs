// A plain stand-in for the Unity engine: its objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Copies the whole GameObject under original, with its children and its components' fields;
        /// references inside the copied tree point at the copy. Returns the copy of original itself.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var map = new Dictionary<Object, Object>();
            var root = original as GameObject ?? ((Component)original).gameObject;
            var copy = root.Copy(null, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var o in map.Values.ToArray())
                if (o is GameObject go && go.active) go.Wake();
            return map[original];
        }

        /// <summary>
        /// Only GameObjects are destroyed, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) {
            // A component passed on its own is ignored here, whereas Unity's Destroy removes that
            // component from its object.
            if (obj is GameObject go) Engine.doomed.Add(go);
        }

        /// <summary>
        /// Copies every instance field declared below Component, including private and
        /// non-serialized ones. Unity's Instantiate copies only serialized fields.
        /// </summary>
        static void CopyFields(Component from, Object to, Dictionary<Object, Object> map) {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(all)) field.SetValue(to, Remap(field.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map) {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (!(value is Object[] array)) return value;
            var result = (Object[])array.Clone();
            for (var i = 0; i < array.Length; i++) result[i] = (Object)Remap(array[i], map);
            return result;
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool activeSelf = true;

        public GameObject(string name) {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>
        /// Only this object's own flag; a scene object's behaviours get OnEnable or OnDisable when it changes.
        /// </summary>
        public bool active {
            get { return activeSelf; }
            set {
                if (value == activeSelf) return;
                activeSelf = value;
                if (!inScene || Engine.loading) return;
                if (value) Wake();
                else Sleep();
            }
        }

        public void SetActiveRecursively(bool state) {
            active = state;
            foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T AddComponent<T>() where T : Component, new() {
            var component = Attach(new T());
            if (component is Behaviour behaviour && activeSelf && inScene && !Engine.loading) behaviour.Wake();
            return component;
        }

        /// <summary>
        /// Sends to inactive objects and stays silent when no behaviour has the method. Unity sends
        /// nothing to inactive objects and, by default, logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            foreach (var behaviour in Behaviours()) behaviour.Send(methodName, value);
        }

        public void BroadcastMessage(string methodName, object value) {
            SendMessage(methodName, value);
            foreach (var child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value);
        }

        /// <summary>
        /// Only the object's own flag is checked, so a child of an inactive parent is found here.
        /// Unity finds only objects that are active in the hierarchy.
        /// </summary>
        public static GameObject Find(string name) {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            // An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
            // defined.
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }

        internal Behaviour[] Behaviours() { return components.OfType<Behaviour>().ToArray(); }
        internal void Wake() { foreach (var behaviour in Behaviours()) behaviour.Wake(); }
        internal void Sleep() {
            foreach (var behaviour in Behaviours())
                if (behaviour.awoken && behaviour.enabled) behaviour.Send("OnDisable");
        }

        T Attach<T>(T component) where T : Component {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map) {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.Place(transform, parent);
            foreach (var component in components)
                if (!(component is Transform)) map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        /// <summary>
        /// Calls the method of that name, public or not, handing it value when it takes an argument.
        /// </summary>
        internal void Send(string methodName, object value = null) {
            var key = (GetType(), methodName);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            } catch (TargetInvocationException e) {
                // The exception leaves the frame loop here, whereas Unity logs an exception thrown
                // by a message method and carries on.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
            }
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// This is a plain field, so changing it calls neither OnEnable nor OnDisable, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;

        internal void Wake() {
            if (!awoken) {
                awoken = true;
                Send("Awake");
            }
            if (enabled) Send("OnEnable");
        }
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Calls methodName after time seconds, active or not, unless the object is destroyed first.
        /// </summary>
        public void Invoke(string methodName, float time) {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component {
        Vector3 place;
        Quaternion turn = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Children neither scale with it nor have their positions scaled, unlike in Unity.
        /// </summary>
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Children move with it.
        /// </summary>
        public Vector3 position {
            get { return place; }
            set {
                var delta = value - place;
                place = value;
                foreach (var child in children) child.position += delta;
            }
        }

        /// <summary>
        /// Children turn with it, about its position.
        /// </summary>
        public Quaternion rotation {
            get { return turn; }
            set {
                var delta = value * Quaternion.Inverse(turn);
                turn = value;
                foreach (var child in children) {
                    child.position = place + delta * (child.place - place);
                    child.rotation = delta * child.turn;
                }
            }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 up { get { return turn * Vector3.up; } }
        public Vector3 forward { get { return turn * new Vector3(0, 0, 1); } }

        public void Rotate(Vector3 eulerAngles) { rotation = turn * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void Rotate(Vector3 axis, float angle) { rotation = turn * Quaternion.AngleAxis(angle, axis); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (place - point);
            rotation = q * turn;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
            var direction = worldPosition - place;
            if (Vector3.Cross(worldUp, direction).sqrMagnitude > 1e-8f) rotation = Quaternion.LookRotation(direction, worldUp);
        }

        internal void Place(Transform from, Transform parent) {
            place = from.place;
            turn = from.turn;
            localScale = from.localScale;
            this.parent = parent;
        }
    }
}
