using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Opens the example's scene and reaches into it as a player or the editor would.</summary>
    static class Game
    {
        public static void Open()
        {
            Host.Reset();
            Host.Echo = false;
            GameScene.Build();
            Host.Load();
        }

        public static T Get<T>(string name)
        {
            return Host.Find(name).GetComponent<T>();
        }

        public static void Click(string name, string method, object arg = null)
        {
            Host.Find(name).SendMessage(method, arg);
        }

        public static bool Logged(string text)
        {
            return Host.Log.Any(line => line.Contains(text));
        }

        public static bool Shown(string name)
        {
            return Host.Find(name).activeInHierarchy;
        }

        public static GameObject Player
        {
            get { return GameObject.FindGameObjectWithTag("Player"); }
        }

        public static string State(GameObject go)
        {
            return go.GetComponent<Animator>().currentState;
        }

        /// <summary>A main menu button, as the scene wires it.</summary>
        public static void Menu(string button)
        {
            GameScene.Menu[button]();
        }

        /// <summary>Play starts a run; waves are held off unless asked for.</summary>
        public static void StartRun(bool waves = false)
        {
            if (!waves)
                Get<SpawnObstacles>("gamemanager").spawnInterval = 1000;
            Menu("Play");
            Host.Run(0.6f);
        }

        /// <summary>A copy of one of the spawner's prefabs at the given place in the street.</summary>
        public static GameObject Place(GameObject prefab, float x, float z)
        {
            return Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.identity);
        }

        public static SpawnObstacles Spawner
        {
            get { return Get<SpawnObstacles>("gamemanager"); }
        }

        public static void NoErrors()
        {
            Assert.Empty(Host.Exceptions);
        }
    }
}
