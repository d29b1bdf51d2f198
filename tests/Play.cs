using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a player's run from an empty world and no saved prefs, through the example's scenes.
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Console, the world and the prefs file are shared statics, so tests run one at a time. Each
    /// test resets them here.
    /// </summary>
    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    protected int Ads => Count("SdkHelper.showAd");

    /// <summary>
    /// Occurrences are counted by splitting: "a x a" split on "a" gives 3 parts, so 2.
    /// </summary>
    protected int Count(string printed) => output.ToString().Split(printed).Length - 1;

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    // The scales that a pulsing text takes over two seconds of frames.
    protected static float[] Pulse(RectTransform text) => Enumerable.Range(0, 120).Select(i =>
    {
        Engine.Frame();
        return text.localScale.x;
    }).ToArray();
}
