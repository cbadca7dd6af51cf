// Stand-in for Unity's SceneManager: scenes are built in code by what the player registers under
// their names; a load happens at the start of the next frame (see Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>
        /// The objects at the top of the hierarchy, those kept by DontDestroyOnLoad among them.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            return GameObject.all.FindAll(go => go.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string active = string.Empty;
        internal static string pending;

        /// <summary>
        /// Not Unity's: the player registers the code that builds a scene.
        /// </summary>
        public static void Register(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
