// Stand-in for the Unity player loop: not part of Unity's API, but what the player calls to run
// frames (Start, Update, coroutines, destroys, scene loads) and to deliver taps, drags and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int resumeFrame;
        }

        internal static List<Routine> routines = new List<Routine>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static int frame;

        /// <summary>
        /// One frame: the scene load asked for before it, Start for new scripts, Update, the
        /// coroutines that are due, then the destroys.
        /// </summary>
        public static void Frame()
        {
            LoadPendingScene();
            frame++;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            foreach (MonoBehaviour b in Running())
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(() => b.Send("Start"));
                }
            }
            foreach (MonoBehaviour b in Running())
            {
                if (b.started)
                {
                    Call(() => b.Send("Update"));
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.resumeFrame <= frame)
                {
                    routines.Remove(r);
                    if (r.owner.gameObject.activeInHierarchy)
                    {
                        Resume(r);
                    }
                }
            }
            foreach (GameObject go in doomed)
            {
                go?.DestroyNow();
            }
            doomed.Clear();
        }

        static List<MonoBehaviour> Running()
        {
            return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Resume(Routine r)
        {
            bool more = false;
            Call(() => more = r.steps.MoveNext());
            if (more)
            {
                WaitForSeconds wait = r.steps.Current as WaitForSeconds;
                r.resumeFrame = frame + (wait == null ? 1 : Math.Max(1, (int)Math.Ceiling(wait.seconds * 60 - 0.001)));
                routines.Add(r);
            }
        }

        /// <summary>
        /// Runs a script's code; an exception is logged and the frame goes on, as in Unity.
        /// </summary>
        static void Call(Action code)
        {
            try
            {
                code();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        static void LoadPendingScene()
        {
            string name = SceneManager.pending;
            if (name == null)
            {
                return;
            }
            SceneManager.pending = null;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent == null && !go.kept && !go.destroyed)
                {
                    go.DestroyNow();
                }
            }
            SceneManager.active = name;
            Console.WriteLine("scene: " + name + " loaded");
            if (SceneManager.scenes.TryGetValue(name, out Action build))
            {
                build();
            }
        }

        public static void Tap(GameObject target)
        {
            foreach (IPointerClickHandler h in target.components.OfType<IPointerClickHandler>().ToList())
            {
                Call(() => h.OnPointerClick(new PointerEventData()));
            }
        }

        /// <summary>
        /// Begins a drag on the target, runs one frame, then ends it.
        /// </summary>
        public static void Drag(GameObject target)
        {
            foreach (IBeginDragHandler h in target.components.OfType<IBeginDragHandler>().ToList())
            {
                Call(() => h.OnBeginDrag(new PointerEventData()));
            }
            Frame();
            foreach (IEndDragHandler h in target.components.OfType<IEndDragHandler>().ToList())
            {
                Call(() => h.OnEndDrag(new PointerEventData()));
            }
        }

        /// <summary>
        /// The key reads as down for the whole next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// Clears everything, kept objects too, as a fresh start of the player would.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                go.DestroyNow();
            }
            routines.Clear();
            doomed.Clear();
            keysPressed.Clear();
            frame = 0;
            SceneManager.pending = null;
            Debug.logger.logEnabled = true;
            PlayerPrefs.Reload();
        }
    }
}
