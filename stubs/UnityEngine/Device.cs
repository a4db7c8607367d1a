// Stand-ins for Unity's Time, Input, Touch, Screen, Camera, Resources, Debug and Application.
// The host sets the device values: Input.touches and the Screen size.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    // Orthographic only.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The input z is scaled like x and y and added to the camera's z, whereas Unity reads
            // it as a distance in front of the camera.
            return transform.position + (position - new Vector3(Screen.width / 2f, Screen.height / 2f)) * (2 * orthographicSize / Screen.height);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return PlayerLoop.resources.GetValueOrDefault(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            foreach (GameObject gameObject in GameObject.live.ToArray())
            {
                gameObject.Remove();
            }
            PlayerLoop.scenes[name]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
