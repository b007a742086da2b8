// Stands in for Unity's built-in components that the game's scripts use: a plain stand-in that
// keeps their state (nothing is drawn, played or animated). Public fields are the inspector's and
// are copied by Instantiate; properties are state at run time.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Remembers its bools, triggers and the state last played. Its clips' animation events are listed
    /// by the scene: the methods that a trigger, a state played, or a bool changing to a value
    /// ("name=True"/"name=False") calls. They are sent to its object on the next frame, or once
    /// eventDelay seconds of game time have passed, for a clip that runs that long first.
    /// </summary>
    public class Animator : Component
    {
        public Dictionary<string, string[]> events = new Dictionary<string, string[]>();
        public float eventDelay;
        public Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();
        public HashSet<string> triggers { get; } = new HashSet<string>();
        public string state { get; private set; }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Raise(name + "=" + value);
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Raise(name);
        }

        public void Play(string stateName)
        {
            state = stateName;
            Raise(stateName);
        }

        /// <summary>A clip whose event is still on its way is not started again.</summary>
        void Raise(string key)
        {
            if (events.TryGetValue(key, out string[] methods))
                foreach (string method in methods)
                    if (!Engine.events.Exists(e => e.target == gameObject && e.method == method))
                        Engine.events.Add((gameObject, method, Time.time + eventDelay));
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public int plays { get; private set; }
        public void Play() => plays++;
    }

    public class Camera : Component
    {
        public float focalLength;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Art is not part of this source: a sprite is a name only.</summary>
    public class Sprite : Object { }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        /// <summary>The box's centre is the object's position plus the offset turned with the object.</summary>
        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position + transform.rotation * offset, b = other.transform.position + other.transform.rotation * other.offset;
            return Mathf.Abs(a.x - b.x) * 2 < size.x + other.size.x && Mathf.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
