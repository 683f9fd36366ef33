// A stand-in for the engine's objects and components (UnityEngine), which these machines lack:
// only the members that the scripts in src/ call, and the few that a host needs to build a level.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the loaded level.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
        public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // The first active object of the level with that tag.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.active && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // The method is found by name, as the engine does.
        public void StartCoroutine(string methodName)
        {
            StartCoroutine_Auto((System.Collections.IEnumerator)GetType().GetMethod(methodName).Invoke(this, null));
        }

        public void StartCoroutine_Auto(System.Collections.IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    // There are no parents, so the local position is the position.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset = new Vector2(0f, 0f);
        public Vector2 mainTextureScale = new Vector2(1f, 1f);
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }

    public class AudioClip : Object
    {
    }

    // Nothing is heard: what would play is printed.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("audio: play " + clip.name);
        }

        public void Stop()
        {
            Console.WriteLine("audio: stop");
        }
    }

    // Mass 1: a force grows the velocity by itself times one frame, 0.02 s.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddRelativeForce(Vector3 force)
        {
            velocity = velocity + force * Engine.frameTime;
        }
    }

    // Every collider is a box, centred at its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
        public bool isTrigger;
    }

    public class Camera : Behaviour
    {
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }
}
