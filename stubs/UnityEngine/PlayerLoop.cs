// Stand-in only, not Unity API: the host's part of the engine. It plays a frame, holds the scene
// builders that Application.LoadLevel runs, and keeps prefabs and Resources out of the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Dictionary<string, Object> resources = new Dictionary<string, Object>();

        public static GameObject Asset(GameObject asset)
        {
            GameObject.live.Remove(asset);
            foreach (Transform child in asset.transform.children)
            {
                Asset(child.gameObject);
            }
            return asset;
        }
        public static void Frame(float deltaTime = 1 / 60f)
        {
            Time.deltaTime = deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToArray())
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Call("Update");
                }
            }
        }
    }
}
