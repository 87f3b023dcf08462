using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and builds what its scene would hold.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        LevelManager.CurrentInsideIndex = 0;
        ControllerControl.Gear = 1;
    }

    protected static GameObject Child(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Child(name, parent).AddComponent<T>();
    }

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(seconds);
    }
}
