using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example as a new run would: fresh statics, an empty PlayerPrefs file, a fixed seed.</summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    /// <summary>The statics as the first test finds them, before any run has changed them.</summary>
    static readonly (FieldInfo field, object value)[] fresh = new[] { typeof(JiNengZTSC), typeof(shuaguai), typeof(Engine), typeof(Time), typeof(Input) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Select(f => (f, f.GetValue(null))).ToArray();

    protected Play()
    {
        foreach (var (field, value) in fresh) field.SetValue(null, value);
        PlayerPrefs.path = Path.GetTempFileName();
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line, output);
    }

    protected void Game() => Do("click Menu/Start", "frames 2");

    protected static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

    protected static bool Live(GameObject o) => Engine.Objects().Contains(o);

    protected static void Until(Func<bool> done, int most = 3000)
    {
        for (int i = 0; i < most && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    /// <summary>An enemy as a door sends it: guaiwu[kind] at (x, y) facing z.</summary>
    protected static GameObject Spawn(int kind, float x, float y, float z) =>
        UnityEngine.Object.Instantiate(Get<shuaguai>("men1").guaiwu[kind], new Vector3(x, y, 0), Quaternion.Euler(new Vector3(0, 0, z)));

    /// <summary>Right in front of the player's striking side when it faces up.</summary>
    protected void Kill(int kind = 0)
    {
        Spawn(kind, 0, 1, 180);
        Do("frames 1");
    }
}
