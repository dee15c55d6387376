using UnityEngine;

/// <summary>
/// Does Unity's part: sets the data folder, builds the start scene (one GameObject with
/// LuaManager), calls the after-scene-load methods, then runs frames for a short while.
/// </summary>
public static class Program
{
    const int Frames = 100;

    public static int Main(string[] args)
    {
        Application.dataPath = args.Length > 0 ? args[0] : "Assets";
        new GameObject("LuaManager").AddComponent<LuaManager>();
        Engine.AfterSceneLoad();
        for (int i = 0; i < Frames; i++)
        {
            Engine.Step();
        }
        return 0;
    }
}
