// Stand-in for the Unity engine (not Unity): UI buttons and images, and scene loading.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        /// <summary>
        /// The handler that the scene wires to the button.
        /// </summary>
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// As in Unity, the scene changes at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.Request(sceneName);
        }
    }
}
