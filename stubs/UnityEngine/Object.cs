// Stands in for Unity's objects, components and transforms: a plain stand-in, not the engine, with
// only the members that the game's scripts and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        /// <summary>Copies a prefab with its children and the public (inspector) fields of its components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Copy(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (MonoBehaviour script in Engine.Components<MonoBehaviour>(clone)) script.Send("Awake");
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object is a root of the scene, as in Unity.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            foreach (Type type in components) AddComponent(type);
            Engine.roots.Add(this);
        }

        /// <summary>As in Unity, an exception from a script's constructor (its field initializers) is logged and the component stays.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)RuntimeHelpers.GetUninitializedObject(type);
            Engine.constructing = true;
            try { type.GetConstructor(Type.EmptyTypes).Invoke(component, null); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            finally { Engine.constructing = false; }
            component.gameObject = this;
            if (component is Transform transform)
            {
                components.Remove(this.transform);
                this.transform = transform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>A plain name matches any live object; "A/B" is a path from a root object down.</summary>
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            if (slash < 0) return Engine.Objects().Find(o => o.name == name);
            GameObject root = Engine.roots.Find(o => o.name == name.Substring(0, slash));
            return root?.transform.Find(name.Substring(slash + 1))?.gameObject;
        }

        /// <summary>Calls the method of that name, private or public, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                (component as MonoBehaviour)?.Send(methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component component in components)
            {
                Component target = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(target, field.GetValue(component));
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Unity logs an exception that a script throws and goes on with the frame.</summary>
        internal void Send(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public enum Space { World }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Vector3 angles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        /// <summary>Kept in 0..360, as Unity gives them back.</summary>
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Euler(parent.rotation.eulerAngles * -1) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(parent == null ? angles : parent.rotation.eulerAngles + angles);
            set => localEulerAngles = parent == null ? value.eulerAngles : value.eulerAngles - parent.rotation.eulerAngles;
        }

        public void Translate(Vector3 translation, Space relativeTo) => position += translation;

        /// <summary>A child by name, or a path of names down from this transform.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                if ((found = found.children.Find(c => c.name == part)) == null) return null;
            return found;
        }
    }

    public class RectTransform : Transform { }
}
