// A stand-in for Unity's player loop: frames, coroutines, 2D triggers and the player's input as the host delivers it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double wait;
        }

        const float FrameLength = 1 / 60f;
        /// <summary>The objects of the loaded scenes.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Starts the game afresh from a scene, as the host does.</summary>
        public static void Launch(string scene)
        {
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            Time.timeScale = 1;
            SceneManager.LoadScene(scene);
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++) Frame();
        }

        public static void Frame()
        {
            SceneManager.LoadPending();
            Time.deltaTime = FrameLength * Time.timeScale;
            var fresh = Behaviours().Where(b => !b.started).ToList();
            foreach (var behaviour in fresh) Send(behaviour, "Awake");
            foreach (var behaviour in fresh)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours()) if (behaviour.enabled) Send(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (!objects.Contains(coroutine.owner.gameObject) || !coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if ((coroutine.wait -= Time.deltaTime) <= 0 && !Step(coroutine)) coroutines.Remove(coroutine);
            }
            Triggers();
        }

        /// <summary>Runs the routine at once to its first yield.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            if (Step(coroutine)) coroutines.Add(coroutine);
        }

        static bool Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) return false;
            coroutine.wait = (coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0;
            return true;
        }

        /// <summary>A collider that starts to overlap a trigger collider, each a box around its object's position.</summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                {
                    Vector3 a = trigger.transform.position, b = other.transform.position;
                    if (other == trigger || Math.Abs(a.x - b.x) >= 1 || Math.Abs(a.y - b.y) >= 1) touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                        foreach (var behaviour in trigger.gameObject.components.OfType<MonoBehaviour>()) Send(behaviour, "OnTriggerEnter2D", other);
                }
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Calls a message by name, private or public, as Unity does.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>A release over the named active object, which reaches it only through an enabled Collider2D.</summary>
        public static bool Click(string name) => Deliver(name, target =>
        {
            if (target.GetComponent<Collider2D>() is { enabled: true })
                foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, "OnMouseUpAsButton");
        });

        public static bool Hover(string name) => Deliver(name, target =>
        {
            foreach (var handler in target.components.OfType<IPointerEnterHandler>()) handler.OnPointerEnter(new PointerEventData());
        });

        public static bool Leave(string name) => Deliver(name, target =>
        {
            foreach (var handler in target.components.OfType<IPointerExitHandler>()) handler.OnPointerExit(new PointerEventData());
        });

        /// <summary>Hands the event to the named active object, then runs the frame it falls in; false where none has that name.</summary>
        static bool Deliver(string name, Action<GameObject> deliver)
        {
            var target = GameObject.Find(name);
            if (target == null) return false;
            deliver(target);
            Frame();
            return true;
        }
    }
}
