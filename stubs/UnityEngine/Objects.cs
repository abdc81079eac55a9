// Stand-in for Unity's game objects and their components (UnityEngine): a GameObject made with
// `new` joins the scene that is being built; the engine stand-in (Engine.cs) runs their messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>
        /// Any tag is accepted here, while Unity throws for a tag that is not defined.
        /// </summary>
        public string name, tag;
        public int layer;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called here, unlike Unity, which runs them at once.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // Moved by gravity and added forces at each frame's physics step (Engine.cs).
    public class Rigidbody2D : Component
    {
        public float mass = 1, gravityScale = 1, drag;
        internal Vector2 velocity, force;

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    public abstract class Collider2D : Component
    {
    }

    // A box centred on its object, z ignored: every collider of the stand-in is one.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // Blank placeholder art.
    public class Texture2D
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Animator : Component
    {
        internal string state = "";

        public void Play(string stateName)
        {
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state };
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name)
        {
            return state == name;
        }
    }
}
