using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its scenes as the example does, with its saves in a folder of its own.</summary>
public abstract class SceneTest
{
    protected const float Step = Program.Step;

    protected SceneTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected static EstadoJuego Estado => EstadoJuego.estadojuego;

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    protected static int Count(string prefix) => Engine.objects.Count(o => o.name.StartsWith(prefix));

    protected static void Wait(float seconds) => Program.Wait(seconds);

    /// <summary>Runs the frames and gives the time between one copy named so and the next.</summary>
    protected static List<float> Gaps(string prefix, float seconds)
    {
        var times = new List<float>();
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            int before = Count(prefix);
            Engine.Frame(Step);
            if (Count(prefix) > before)
            {
                times.Add(Time.timeSinceLevelLoad);
            }
        }
        return times.Skip(1).Select((time, i) => time - times[i]).ToList();
    }
}
