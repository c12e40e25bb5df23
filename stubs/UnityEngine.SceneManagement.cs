// A plain stand-in for Unity's scene manager: a load takes effect at the start of the next frame, and the host builds the scene on sceneLoaded.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static event Action<Scene> sceneLoaded;
    static Scene active;
    static int? pending;

    public static Scene GetActiveScene() => active;
    public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

    internal static void Apply()
    {
        if (pending == null) return;
        foreach (var g in Engine.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(g);
        active.buildIndex = pending.Value;
        pending = null;
        sceneLoaded?.Invoke(active);
    }
}
