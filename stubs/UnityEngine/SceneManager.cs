// A stand-in for Unity's scene management: the build settings and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The build settings: each scene's name, at its build index, with the host's way to build it.</summary>
        public static readonly List<(string name, Action build)> scenesInBuild = new List<(string name, Action build)>();
        static Scene active;
        static int? pending;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Load(scenesInBuild.FindIndex(scene => scene.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex.ToString());

        static void Load(int index, string asked)
        {
            if (index < 0 || index >= scenesInBuild.Count) Debug.Log("Scene '" + asked + "' couldn't be loaded: it is not in the build settings");
            else pending = index;
        }

        /// <summary>Done after the frame or input event that asked for the load.</summary>
        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var gameObject in Engine.objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Object.Destroy(gameObject);
            active = new Scene { name = scenesInBuild[index].name, buildIndex = index };
            scenesInBuild[index].build();
        }
    }
}
