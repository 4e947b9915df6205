// A stand-in for the Unity engine: the scenes of the build list and their loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        public int buildIndex;
        internal Action build;
    }

    public static class SceneManager
    {
        static readonly List<Scene> scenes = new List<Scene>();
        static Scene active;

        /// <summary>Puts a scene on the build list; build creates its objects, as its scene file would.</summary>
        public static void AddScene(int buildIndex, string name, Action build) =>
            scenes.Add(new Scene { buildIndex = buildIndex, name = name, build = build });

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => Load(scenes.Find(s => s.name == name), name);

        public static void LoadScene(int buildIndex) => Load(scenes.Find(s => s.buildIndex == buildIndex), "#" + buildIndex);

        /// <summary>Drops the current scene's objects and creates the new scene's; static fields live on.</summary>
        static void Load(Scene scene, string asked)
        {
            if (scene == null) throw new ArgumentException("Scene " + asked + " is not in the build list");
            Engine.Defer(() =>
            {
                Engine.objects.Clear();
                active = scene;
                scene.build();
            });
        }
    }
}
