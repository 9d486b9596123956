// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not the engine: only the members
// that the scripts in src/ call, and a frame loop (Engine) that plays the engine's part of calling
// Start and resuming coroutines. Nothing is drawn and there is no physics.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The upper bound is excluded, as in the engine's int overload.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    // No parenting: position and localPosition are the same vector.
    public class Transform
    {
        public Vector3 position;

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        public bool activeSelf = true;
        List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                Engine.starting.Add(behaviour);
            }
            return component;
        }

        // Calls the method of exactly this name, public or private, on each of the object's
        // MonoBehaviours that has one.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in behaviours) Engine.call(behaviour, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.resume(routine);
        }
    }

    public class Camera : Behaviour
    {
        // The camera most recently added.
        public static Camera main;

        public Camera()
        {
            main = this;
        }
    }

    public class Collider2D : Component
    {
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Engine
    {
        public static float time;
        internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

        // Sends Start to the MonoBehaviours added since the last step, then advances the clock and
        // resumes every coroutine that is due.
        public static void Step(float seconds)
        {
            List<MonoBehaviour> added = new List<MonoBehaviour>(starting);
            starting.Clear();
            foreach (MonoBehaviour behaviour in added) call(behaviour, "Start", null);

            time += seconds;
            List<(float due, IEnumerator routine)> due = waiting.FindAll(w => w.due <= time);
            waiting.RemoveAll(w => w.due <= time);
            foreach ((float due, IEnumerator routine) w in due) resume(w.routine);
        }

        // Runs the routine up to its next yield: after a WaitForSeconds it is due once that many
        // seconds have passed, after any other yield at the next step.
        internal static void resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            waiting.Add((wait == null ? time : time + wait.seconds, routine));
        }

        internal static void call(MonoBehaviour behaviour, string method_name, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { value });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public Color color;
    }
}
