// A plain stand-in for the Unity engine's objects and components, not the engine: only the members
// that the game's scripts and the host call, with the behaviour they need.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        // Every GameObject made so far: the scene that Find and Transform.FindChild search.
        static List<GameObject> scene = new List<GameObject>();
        List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name)
        {
            return scene.FindLast(each => each.name == name);
        }

        internal static Transform FindChild(Transform parent, string name)
        {
            GameObject child = scene.FindLast(each => each.transform.parent == parent && each.name == name);
            return child == null ? null : child.transform;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // As the engine's serializer does, a public GUIStyle field left null gets a new style.
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType == typeof(GUIStyle) && !field.IsStatic && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.Find(each => each.GetType().Name == type);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        /// <summary>
        /// Stored on each component in this stub; in Unity, Component.tag is the tag of the
        /// component's GameObject.
        /// </summary>
        public string tag;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field here that setting parent never changes, unlike Unity, where a child's
        /// position is in world space and moves with its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

        public void Rotate(Vector3 eulerAngles)
        {
            rotation = rotation * Quaternion.Euler(eulerAngles);
        }

        public Transform FindChild(string name)
        {
            return GameObject.FindChild(this, name);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 velocity;
        public float drag;
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float motorTorque;
        public float steerAngle;
        public float brakeTorque;
    }

    public class Camera : Behaviour
    {
    }

    public class ConfigurableJoint : Component
    {
    }

    public class AudioClip : Object
    {
    }

    // The speaker: a one-shot sound is written to standard output as "sound <clip name>".
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// The delay is ignored here and isPlaying turns true at once, unlike Unity, which starts
        /// the clip after the given seconds.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public Font font;
    }

    public class GUISkin : Object
    {
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
    }

    public struct ContactPoint
    {
        public Collider otherCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }
}
