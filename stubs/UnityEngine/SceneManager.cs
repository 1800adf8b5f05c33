// Stand-in for the Unity engine's scene loading and frame loop: a scene is the host's layout of that name, and the host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>(host) The layouts that build each scene's objects, by scene name.</summary>
        public static Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        /// <summary>(host) The name of the scene now loaded.</summary>
        public static string loadedScene;

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double at;
            public int frame;
        }

        internal static bool building;
        internal static List<Pending> invokes = new List<Pending>();
        static List<Pending> routines = new List<Pending>();
        static bool inFrame;
        static string pending;
        static int frameCount;

        public static void LoadScene(string sceneName)
        {
            if (inFrame) pending = sceneName;
            else Load(sceneName);
        }

        static void Load(string sceneName)
        {
            building = true;
            foreach (GameObject g in GameObject.all.ToList()) g.Remove(false);
            invokes.Clear();
            routines.Clear();
            building = false;
            loadedScene = sceneName;
            Debug.Show("scene " + sceneName);
            if (!layouts.TryGetValue(sceneName, out Action build))
            {
                Debug.Show("error: no scene named " + sceneName);
                return;
            }
            building = true;
            build();
            building = false;
            foreach (GameObject g in GameObject.all.ToList()) Wake(g);
        }

        /// <summary>Awake, once, for each script of an object that has become active in a loaded scene.</summary>
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>(host) Runs one frame of step seconds: Start, then Update in time scaled from there, then the Invokes and coroutines that are due, then a scene load that was asked for.</summary>
        public static void Frame(float step)
        {
            inFrame = true;
            frameCount++;
            List<MonoBehaviour> scripts = GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(s => s.Live && !s.started))
            {
                s.started = true;
                s.Call("Start");
            }
            Time.deltaTime = step * Time.timeScale;
            foreach (MonoBehaviour s in scripts.Where(s => s.Live && s.started)) s.Call("Update");
            Time.now += Time.deltaTime;
            Time.unscaledTime += step;
            foreach (Pending p in invokes.Where(Due).OrderBy(p => p.at).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.gameObject.destroyed) p.owner.Call(p.method);
            }
            foreach (Pending r in routines.Where(Due).ToList())
            {
                routines.Remove(r);
                Advance(r);
            }
            inFrame = false;
            if (pending != null)
            {
                string next = pending;
                pending = null;
                Load(next);
            }
        }

        static bool Due(Pending p) => p.frame < frameCount && Time.now >= p.at - 1e-4;

        /// <summary>Runs a coroutine to its next yield; it waits in scaled time, and stops with its object.</summary>
        internal static void Advance(Pending r)
        {
            if (!r.owner.gameObject.activeInHierarchy) return;
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Error(r.owner.GetType().Name, e);
                return;
            }
            r.at = Time.now + (r.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.frame = frameCount;
            routines.Add(r);
        }
    }
}
