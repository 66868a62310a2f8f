// Stand-in for the Unity engine's scene loading (not Unity): the scenes in build order, each a
// name and the code that builds it, loaded at the end of the frame that asks for one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The scenes in build order, registered by the host
        public static List<(string name, Action build)> scenesInBuild = new List<(string, Action)>();
        static int active = -1;
        static int pending = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            pending = scenesInBuild.FindIndex(scene => scene.name == sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = scenesInBuild[active].name, buildIndex = active };
        }

        // Replace the objects of the active scene with those of the scene asked for
        internal static void LoadPending()
        {
            if (pending >= 0)
            {
                active = pending;
                pending = -1;
                Engine.ClearScene();
                scenesInBuild[active].build();
            }
        }
    }
}
