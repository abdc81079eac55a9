// Stand-in for the Unity engine's player (UnityEngine): the scenes the host registers, the frame with
// its messages found by name, 2-D physics, input, the camera, the GUI, and a renderer that prints the
// scene as text. Not Unity's code: a plain host, written from what Jackman's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string activeScene, sceneToLoad;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame()
        {
            if (sceneToLoad != null)
            {
                objects.Clear();
                activeScene = sceneToLoad;
                sceneToLoad = null;
                scenes[activeScene]();
                Send("OnLevelWasLoaded");
            }
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Send("FixedUpdate");
            foreach (Rigidbody2D body in All<Rigidbody2D>())
            {
                float dt = Time.deltaTime;
                body.velocity.x = (body.velocity.x + body.force.x / body.mass * dt) / (1 + dt * body.drag);
                body.velocity.y = (body.velocity.y + (body.force.y / body.mass - 9.81f * body.gravityScale) * dt) / (1 + dt * body.drag);
                body.force = Vector2.zero;
                body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
            }
            List<BoxCollider2D> colliders = All<BoxCollider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (Touches(a, b.transform.position, b.size) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
            Send("Update");
            Send("OnGUI");
            Input.mouseButton0Down = false;
        }

        public static void Render()
        {
            Console.WriteLine("== " + activeScene);
            foreach (GameObject o in objects)
            {
                Vector3 p = o.transform.position;
                string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}, {3:0.00})", o.name, p.x, p.y, p.z);
                if (o.GetComponent<Text>() != null)
                {
                    line += " \"" + o.GetComponent<Text>().text + "\"";
                }
                if (o.GetComponent<Animator>() != null)
                {
                    line += " " + o.GetComponent<Animator>().state;
                }
                if (o.GetComponent<Renderer>() != null)
                {
                    line += " offset " + o.GetComponent<Renderer>().material.mainTextureOffset.x.ToString("0.00", CultureInfo.InvariantCulture);
                }
                Console.WriteLine(line);
            }
            Console.WriteLine("fade alpha " + GUI.color.a.ToString("0.00", CultureInfo.InvariantCulture));
        }

        internal static List<T> All<T>() where T : Component
        {
            return objects.SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static bool Touches(BoxCollider2D box, Vector2 point, Vector2 size)
        {
            Vector3 centre = box.transform.position;
            return Math.Abs(centre.x - point.x) * 2 < box.size.x + size.x && Math.Abs(centre.y - point.y) * 2 < box.size.y + size.y;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                Call(behaviour, message);
            }
        }

        static void Send(GameObject target, string message, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, other);
            }
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, arguments);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A constant 0.02 here, whereas Unity's Time.deltaTime is a property that changes with
        /// each frame's real duration.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 × 720, whereas Unity reports the actual screen or window size.
        /// </summary>
        public const int width = 1280, height = 720;
    }

    // Set by the host: Fire1 held, mouse button 0 pressed this frame, the mouse in pixels.
    public static class Input
    {
        public static bool fire1Held, mouseButton0Down;
        public static Vector3 mousePosition;

        public static bool GetButton(string buttonName)
        {
            return buttonName == "Fire1" && fire1Held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButton0Down;
        }
    }

    // Orthographic, 5 units half-height, centred on its object.
    public class Camera : Component
    {
        public static Camera main
        {
            // Returns the first Camera in object order, with no check of tag or enabled state,
            // unlike Unity, which returns the first enabled camera tagged MainCamera.
            get { return Engine.All<Camera>().FirstOrDefault(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / 10f;
            return new Vector3(transform.position.x + (position.x - Screen.width / 2f) / pixelsPerUnit,
                transform.position.y + (position.y - Screen.height / 2f) / pixelsPerUnit, position.z);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Only the ray the scripts cast: no direction, the collider under the point on a layer of the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D { collider = Engine.All<BoxCollider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Engine.Touches(c, origin, Vector2.zero)) };
        }
    }

    // "UI" is Unity's layer 5; the game's own layers get 8, 9, ... as they are first named.
    public static class LayerMask
    {
        static readonly List<string> names = new List<string>();

        /// <summary>
        /// Unity returns -1 for a name not defined among the project's layers; this stub never
        /// does.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (layerName == "UI")
            {
                return 5;
            }
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return 8 + names.IndexOf(layerName);
        }
    }

    // The renderer stand-in prints GUI.color.a, the alpha of what was drawn last, after each scene.
    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;

        /// <summary>
        /// Draws nothing, whereas Unity draws the texture during OnGUI.
        /// </summary>
        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }
}
