using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the host does: scenes, frames and the device.</summary>
static class Play
{
    public static void Scene(string name)
    {
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
        Input.touches.Clear();
        Input.axes.Clear();
        Input.acceleration = new Vector3(0, -1, 0);
        Host.Run("scene " + name);
    }

    public static void Run(string line) => Host.Run(line);

    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    /// <summary>A field the inspector shows, private ones included.</summary>
    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);

    public static int Count(string name) => PlayerLoop.objects.Count(o => o.name == name);
}
