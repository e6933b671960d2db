// Stand-in for the Unity engine: the UI components and the scene manager that the menu uses. No scene
// exists here: a load prints its build index and makes it the active scene's.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Console.WriteLine("Load scene " + sceneBuildIndex);
            active = new Scene { buildIndex = sceneBuildIndex };
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    /// <summary>A load that has finished at once.</summary>
    public class AsyncOperation
    {
        public bool isDone => true;

        public float progress => 1;
    }
}
