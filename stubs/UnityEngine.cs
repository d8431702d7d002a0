// Stand-in for the Unity engine: what src/ and example/ call, and a plain frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public class GameObject
    {
        public static List<GameObject> All = new();
        public List<Component> Components = new();
        /// <summary>
        /// A new object's tag is null in this stub, whereas Unity gives "Untagged".
        /// </summary>
        public string name, tag;
        public GameObject parent;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        public bool activeInHierarchy => active && parent?.activeInHierarchy != false;

        public static GameObject Find(string name) => All.Find(thing => thing.name == name && thing.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
    }

    public class Collider : Component { }

    public record WaitForSeconds(float seconds);

    public class MonoBehaviour : Component
    {
        public bool enabled = true;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat());
            IEnumerator Repeat()
            {
                for (float wait = time; ; wait = repeatRate)
                {
                    yield return new WaitForSeconds(wait);
                    Engine.Call(this, methodName);
                }
            }
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public static class Input
    {
        public static KeyCode? Held;
        public static bool GetKey(KeyCode key) => Held == key;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    // Unity's player loop, in frames of 1/16 s that add up with no drift.
    public static class Engine
    {
        public const float Step = 1f / 16;
        static float now;
        static List<(float due, IEnumerator routine)> waiting = new();

        public static void Frame()
        {
            if (SceneManager.next != null)
            {
                GameObject.All.Clear();
                waiting.Clear();
                SceneManager.active = SceneManager.next;
                SceneManager.next = null;
                SceneManager.Build();
                Send("Start");
            }
            Send("Update");
            foreach (var wait in waiting.FindAll(wait => wait.due <= now))
            {
                waiting.Remove(wait);
                Resume(wait.routine);
            }
            now += Step;
            Input.Held = null;
        }

        static void Send(string message) => GameObject.All.FindAll(thing => thing.activeInHierarchy).SelectMany(thing => thing.Components)
            .OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList().ForEach(behaviour => Call(behaviour, message));

        public static void Call(object target, string methodName, params object[] arguments) => target.GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, arguments);

        public static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // This stub takes only WaitForSeconds yields: any other yielded value, such as
                // null, makes the cast throw, while Unity treats null as waiting one frame.
                waiting.Add((now + ((WaitForSeconds)routine.Current).seconds, routine));
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>
        /// onClick is a plain delegate set with =, unlike Unity's UnityEvent, which gathers several
        /// listeners through AddListener.
        /// </summary>
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string[] Scenes;
        public static Action Build;
        internal static string active, next;

        public static void LoadScene(string sceneName) => next = sceneName;
        public static void LoadScene(int sceneBuildIndex) => next = Scenes[sceneBuildIndex];
        public static (string name, int buildIndex) GetActiveScene() => (active, Array.IndexOf(Scenes, active));
    }
}
