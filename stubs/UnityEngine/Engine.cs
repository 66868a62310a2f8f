// Stand-in for the Unity engine (not Unity): the frame loop that sends Unity's messages, game
// time, the keyboard the host holds keys on, and the inspector attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Every object of the loaded scenes, in the order they were made
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Run one frame in Unity's order
        public static void RunFrame()
        {
            // A scene asked for during the last frame loads before this one runs
            SceneManager.LoadPending();

            // Wake each behaviour whose object is active for the first time
            foreach (MonoBehaviour behaviour in Behaviours(false).Where(awoken.Add))
            {
                Send(behaviour, "Awake");
            }

            // Start each enabled behaviour before its first update
            foreach (MonoBehaviour behaviour in Behaviours(true).Where(started.Add))
            {
                Send(behaviour, "Start");
            }

            // Physics runs between FixedUpdate and Update
            SendToAll("FixedUpdate");
            Physics.Step();
            SendToAll("Update");
            CallDueInvokes();

            // Game time moves on
            Time.time += Time.deltaTime;
        }

        // Destroy every object not kept across loads; their pending Invokes never run
        internal static void ClearScene()
        {
            foreach (GameObject gameObject in objects.Where(gameObject => !gameObject.kept).ToArray())
            {
                Object.Destroy(gameObject);
            }
        }

        // Send a message to every behaviour of a game object
        internal static void SendToObject(GameObject gameObject, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(behaviour, message, argument);
            }
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                Send(behaviour, message);
            }
        }

        // The behaviours on active objects, checked again as each one's turn comes
        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!gameObject.destroyed && gameObject.activeInHierarchy && (behaviour.enabled || !enabledOnly))
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        // Call the invokes that have come due, unless their object was destroyed
        static void CallDueInvokes()
        {
            foreach (var invoke in invokes.Where(invoke => invoke.due <= Time.time).ToArray())
            {
                invokes.Remove(invoke);
                if (!invoke.behaviour.gameObject.destroyed)
                {
                    Send(invoke.behaviour, invoke.method);
                }
            }
        }

        // Find the message method by name, public or private, as Unity does
        static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }

    // Every frame is 0.02 seconds of game time
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Input
    {
        // The keys the host holds down, by name
        public static readonly HashSet<string> heldKeys = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return heldKeys.Contains(name);
        }
    }

    public static class Application
    {
        // The host's frame loop runs while this holds
        public static bool isPlaying = true;

        public static void Quit()
        {
            isPlaying = false;
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
