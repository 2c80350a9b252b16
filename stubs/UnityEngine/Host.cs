// Stand-in for the Unity engine's player loop (not the engine): the host's few calls, used by the
// example and the tests alone. One frame: Start once, Update, FixedUpdate, due coroutines, each
// Rigidbody2D moved, then pending Destroy and LoadLevel. Scenes and prefabs are registered by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static string levelToLoad;
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static double clock;
        private static int frame;

        public static void Reset()
        {
            objects.Clear();
            toDestroy.Clear();
            scenes.Clear();
            coroutines.Clear();
            Resources.prefabs.Clear();
            PlayerPrefs.DeleteAll();
            Physics2D.Reset();
            Input.held.Clear();
            Input.released.Clear();
            Input.touches = new Touch[0];
            levelToLoad = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.loadedLevel = 0;
            Application.loadedLevelName = string.Empty;
        }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            objects.Remove(prefab);
            Resources.prefabs[path] = prefab;
        }

        public static void SetKey(string name, bool down)
        {
            if (down)
                Input.held.Add(name);
            else if (Input.held.Remove(name))
                Input.released.Add(name);
        }

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        public static void Run(float seconds, float deltaTime = 1f / 60)
        {
            for (int i = 0; i < Math.Round(seconds / deltaTime); i++)
                Step(deltaTime);
        }

        public static void Step(float deltaTime = 1f / 60)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            clock += Time.deltaTime;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // Update and then FixedUpdate run once each per Step here, unlike Unity, which runs
            // FixedUpdate on its own fixed timestep, zero or more times a frame, ahead of Update.
            foreach (var name in new[] { "Update", "FixedUpdate" })
                foreach (var behaviour in behaviours.Where(b => b.started && Runs(b)))
                    Call(behaviour, name);
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (coroutine.frame != frame && clock + 1e-4 >= coroutine.due)
                {
                    coroutines.Remove(coroutine);
                    Advance(coroutine);
                }
            }
            // Bodies here only move by gravity, drag and velocity, and nothing is resolved between
            // them, unlike Unity's physics.
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity = body.velocity + Physics2D.gravity * (body.gravityScale * Time.deltaTime);
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * Time.deltaTime);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            }
            foreach (var obj in toDestroy)
            {
                obj.destroyed = true;
                objects.Remove(obj);
            }
            toDestroy.Clear();
            Input.released.Clear();
            if (levelToLoad != null)
                Load();
        }

        internal static Coroutine Advance(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.due = clock + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
                coroutine.frame = frame;
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        private static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static void Call(MonoBehaviour behaviour, string name)
        {
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                behaviour.Run(method, null);
        }

        private static void Load()
        {
            int index = scenes.FindIndex(s => s.name == levelToLoad);
            if (index >= 0)
            {
                foreach (var obj in objects.Where(o => !o.keep).ToList())
                {
                    obj.destroyed = true;
                    objects.Remove(obj);
                }
                Application.loadedLevel = index;
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                scenes[index].build?.Invoke();
                return;
            }
            Console.WriteLine("Level '" + levelToLoad + "' couldn't be loaded");
            levelToLoad = null;
        }
    }
}
