// Stand-in for the Unity engine's player loop: scenes, frames, coroutines, Instantiate and Destroy.
// The host registers a builder for each scene and calls Frame() to advance one fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The game time one frame advances, in seconds.</summary>
        public const float Step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> timed = new List<KeyValuePair<Object, double>>();
        static readonly List<Object> doomed = new List<Object>();
        static string nextScene;
        static double time;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double due;
        }

        /// <summary>The scene that is loaded now.</summary>
        public static string Scene { get; private set; }

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        /// <summary>
        /// One frame: Start on components not yet started, Update on enabled components of active
        /// objects, then due coroutines and timed Destroys; at its end, Destroys and a level load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += Step;
            // deltaTime is always the fixed 0.02 s here, unlike Unity, where it follows the real
            // time between frames.
            Time.deltaTime = Step;
            // Only Start and Update are called here. Unity also calls Awake, OnEnable and
            // LateUpdate, which this loop never invokes.
            StartAll();
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started || !Live(behaviour)) continue;
                if (behaviour.update == null) behaviour.update = Method(behaviour, "Update") ?? delegate { };
                Run(behaviour.update);
            }
            foreach (Routine routine in routines.ToArray())
            {
                // A coroutine here stops only when its owner is destroyed. Unity also stops it
                // when the owner's GameObject is deactivated.
                if (routine.owner.destroyed || routine.frame >= frame || time < routine.due - 1e-6) continue;
                if (!Advance(routine)) routines.Remove(routine);
            }
            foreach (KeyValuePair<Object, double> entry in timed.ToArray())
            {
                if (time < entry.Value - 1e-6) continue;
                timed.Remove(entry);
                doomed.Add(entry.Key);
            }
            EndOfFrame();
        }

        static void StartAll()
        {
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started || !Live(behaviour)) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        static bool Live(Behaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void EndOfFrame()
        {
            foreach (Object obj in doomed.ToArray()) Kill(obj);
            doomed.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            if (nextScene == null) return;
            string scene = nextScene;
            nextScene = null;
            if (!builders.ContainsKey(scene))
            {
                Console.Error.WriteLine("Scene '" + scene + "' couldn't be loaded: no builder is registered under that name");
                return;
            }
            // Every object is killed on load here, while Unity spares those marked with
            // DontDestroyOnLoad.
            foreach (GameObject obj in objects.ToArray()) Kill(obj);
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            timed.Clear();
            Scene = scene;
            builders[scene]();
            // A loaded scene has started before it is first drawn.
            StartAll();
        }

        internal static void LoadLevel(string scene)
        {
            nextScene = scene;
        }

        internal static void Destroy(Object obj, float seconds)
        {
            if (obj is null) return;
            if (seconds <= 0) doomed.Add(obj);
            else timed.Add(new KeyValuePair<Object, double>(obj, time + seconds));
        }

        static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying a component fails this cast here, unlike Unity, which removes just that
            // component from its GameObject.
            GameObject go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.SetParentKeepLocal(null);
            go.destroyed = true;
            foreach (Component component in go.components) component.destroyed = true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            bool more = false;
            Run(delegate { more = routine.body.MoveNext(); });
            if (!more) return false;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame;
            // Any yielded value other than WaitForSeconds resumes on the next frame here. In
            // Unity, WaitForEndOfFrame, WaitUntil or a nested coroutine waits on its own terms.
            routine.due = time + (wait == null ? 0 : wait.seconds);
            return true;
        }

        static void Call(Behaviour behaviour, string method)
        {
            Action action = Method(behaviour, method);
            if (action != null) Run(action);
        }

        static Action Method(Behaviour behaviour, string method)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null) return (Action)Delegate.CreateDelegate(typeof(Action), behaviour, info);
            }
            return null;
        }

        // As in the engine, an exception in a script is logged and the frame goes on.
        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }

        /// <summary>
        /// Clones a GameObject (the only kind of object the scripts instantiate or destroy) with its
        /// components and children; references that lead inside the original tree are pointed at
        /// the clone's own objects.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in map.Values)
                if (clone is Component component && !(clone is Transform)) Remap(component, map);
            if (position.HasValue) copy.transform.localPosition = position.Value;
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component clone = (Component)component.Copy();
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
            return copy;
        }

        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (Type type = component.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object reference && map.TryGetValue(reference, out Object target))
                    {
                        field.SetValue(component, target);
                    }
                    else if (value is Array array)
                    {
                        Array own = (Array)array.Clone();
                        for (int i = 0; i < own.Length; i++)
                            if (own.GetValue(i) is Object element && map.TryGetValue(element, out Object elementTarget))
                                own.SetValue(elementTarget, i);
                        field.SetValue(component, own);
                    }
                }
            }
        }
    }
}
