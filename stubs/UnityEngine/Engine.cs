// Stand-in for Unity's player loop: the build list, scene loads, the Awake/OnEnable/Start/Update/OnDisable
// messages, coroutines in scaled time, key presses and trigger messages. The host program drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
            public int frame;
        }

        static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static int scene, frame;
        static bool building;
        static int? pendingScene;
        static KeyCode? pressed;
        internal static KeyCode? keyDown;
        internal static string sceneName;

        /// <summary>The current scene's objects, in the order they were built.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void SetBuildList(params (string name, Action build)[] scenes)
        {
            buildList.Clear();
            buildList.AddRange(scenes);
        }

        public static void PressKey(KeyCode key) => pressed = key;

        internal static int Add(GameObject gameObject)
        {
            if (building) objects.Add(gameObject);
            return scene;
        }

        internal static void LoadScene(string name) => LoadScene(buildList.FindIndex(s => s.name == name));

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= buildList.Count) Debug.Log("Scene " + index + " is not in the build list");
            else pendingScene = index;
        }

        internal static GameObject FindWithTag(string tag) => objects.Find(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>One frame: Start for new scripts, Update, coroutines and Invoke timers, then a pending scene load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            keyDown = pressed;
            pressed = null;
            foreach (var behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (var behaviour in Running())
                if (behaviour.started) Call(behaviour, "Update");
            foreach (var routine in routines.ToArray())
                if (routine.frame != frame && routines.Contains(routine) && (routine.wait -= Time.deltaTime) <= 0.0001f)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            keyDown = null;
            if (pendingScene is int index)
            {
                pendingScene = null;
                Load(index);
            }
        }

        /// <summary>
        /// Unloading sends only OnDisable to active scripts; Unity also sends OnDestroy when a
        /// scene unloads, which never happens here.
        /// </summary>
        static void Load(int index)
        {
            foreach (var gameObject in objects.ToArray())
                if (gameObject.activeInHierarchy) Message(gameObject, false);
            objects.Clear();
            routines.Clear();
            scene++;
            sceneName = buildList[index].name;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            foreach (var gameObject in objects.ToArray())
                if (gameObject.activeInHierarchy) Message(gameObject, true, true);
        }

        static List<MonoBehaviour> Running()
        {
            var running = new List<MonoBehaviour>();
            foreach (var gameObject in objects)
                if (gameObject.activeInHierarchy)
                    foreach (var component in gameObject.components)
                        if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.awoken) running.Add(behaviour);
            return running;
        }

        internal static void ActiveChanged(GameObject gameObject, bool active)
        {
            if (building || gameObject.scene != scene) return;
            Tree(gameObject, active);
        }

        static void Tree(GameObject gameObject, bool active)
        {
            Message(gameObject, active);
            foreach (Transform child in gameObject.transform)
                if (child.gameObject.activeSelf) Tree(child.gameObject, active);
        }

        /// <summary>Awake (once) and OnEnable when an object comes active; OnDisable and its coroutines stopped when it goes.</summary>
        static void Message(GameObject gameObject, bool active, bool onlyNew = false)
        {
            foreach (var component in gameObject.components.ToArray())
            {
                if (!(component is MonoBehaviour behaviour)) continue;
                if (active)
                {
                    if (behaviour.awoken && onlyNew) continue;
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
                    if (behaviour.enabled && gameObject.activeInHierarchy) Call(behaviour, "OnEnable");
                }
                else if (behaviour.awoken)
                {
                    routines.RemoveAll(r => r.owner == behaviour);
                    if (behaviour.enabled) Call(behaviour, "OnDisable");
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps != null) Step(new Routine { owner = owner, steps = steps });
        }

        /// <summary>Runs a coroutine to its next yield: WaitForSeconds waits scaled seconds, anything else one frame.</summary>
        static void Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            routine.wait = routine.steps.Current is WaitForSeconds w ? w.seconds : 0;
            routine.frame = frame;
            routines.Add(routine);
        }

        /// <summary>Calls a script's method by name, public or private, as Unity sends its messages; an exception is printed and the loop goes on.</summary>
        public static object Call(MonoBehaviour target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return null;
            try
            {
                return info.Invoke(target, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        /// <summary>Delivers a trigger message (OnTriggerEnter, OnTriggerStay, OnTriggerExit) to every script on the object.</summary>
        public static void Trigger(GameObject target, string message, Collider other)
        {
            // Only scripts on the trigger's own object get the message; Unity also sends it to the
            // other collider's object, so scripts on the player receive nothing here.
            foreach (var component in target.components.ToArray())
                if (component is MonoBehaviour behaviour) Call(behaviour, message, other);
        }
    }
}
