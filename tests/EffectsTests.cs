/*
 * Checks the effects scene's logged fading, instancing and sound pools, and that a fade stays in
 * its range. It also checks that the Fabric start-up first makes its platform call, then starts
 * only those kits whose type and static method both resolve by name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Its private static Start is reached only by name through Fabric.Runtime.Fabric.Initialize;
/// starts counts those calls and is reset by each test that reads it.
/// </summary>
public class FabricKitProbe
{
    public static int starts;

    static void Start()
    {
        starts++;
    }
}

public class EffectsTests : SceneTest
{
    [Fact]
    public void EffectsScene_FadesItsOwnMaterialInstancesTheResourceAndPlaysThePools()
    {
        Program.Effects();

        string[] log = Log;
        // Each of the first eight lines ends with the shared material still at 0, so the fade
        // changes only the renderer's own material instance.
        Assert.All(log.Take(8), line => Assert.EndsWith("shared material _FadeTime 0", line));
        Assert.Equal("t 0.25: own material _FadeTime 1.479, shared material _FadeTime 0", log[0]);
        Assert.Contains("Instance Sparkle(Clone) is a child of Spawner", log);
        Assert.Equal(3, log.Count(line => line.StartsWith("[AudioSource] Speaker plays hit") && line.EndsWith("at volume 0.4")));
        Assert.Equal(2, log.Count(line => line.Contains("at (1.0, 0.0, 2.0) at volume 0.4")));
        Assert.Contains("Empty pool plays: nothing (null)", log);
        Assert.Contains("FormatNumber(1234567) = \"1,234,567\", FormatNumber(0) = \"\"", log);
    }

    [Fact]
    public void Fade_StaysBetweenZeroAndTwo()
    {
        GameObject fading = new GameObject("Fading");
        fading.AddComponent<SpriteRenderer>().sharedMaterial = new Material();
        fading.AddComponent<FakeFadeBehaviour>().velocityModifier = 7;

        // 200 frames of 0.05 s is 10 s at a speed modifier of 7, long enough for the fade to reach
        // both ends of its range many times.
        for (int frame = 0; frame < 200; frame++)
        {
            PlayerLoop.RunFrame(0.05f);
            Assert.InRange(fading.GetComponent<SpriteRenderer>().material.GetFloat("_FadeTime"), 0f, 2f);
        }
    }

    [Fact]
    public void FabricScene_AsksThePlatformAndStartsNoKitWhenItListsNone()
    {
        FabricKitProbe.starts = 0;

        Program.Fabric();

        // With no kits listed, only the platform call is logged, and the probe's count stays 0.
        Assert.Equal("[AndroidJavaClass] io.fabric.unity.android.FabricInitializer.JNI_InitializeFabric()", Log[0]);
        Assert.Equal(0, FabricKitProbe.starts);
    }

    [Fact]
    public void FabricKits_RunWhenTypeAndMethodResolveAndAreSkippedOtherwise()
    {
        FabricKitProbe.starts = 0;

        // Each name is an assembly-qualified type followed by .method. The first resolves. The
        // second names a method the type lacks, and the third a type that does not exist. Only the
        // first is expected to run Start.
        Fabric.Runtime.Fabric.Initialize("FabricKitProbe, Tests.Start");
        Fabric.Runtime.Fabric.Initialize("FabricKitProbe, Tests.Missing");
        Fabric.Runtime.Fabric.Initialize("MissingKit.Start");

        Assert.Equal(1, FabricKitProbe.starts);
    }
}
