/*
 * Runs the example program and a bare CloudHandler while capturing console output, then compares
 * the captured text with the exact expected lines.
 */
using System;
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

public class CloudHandlerTests
{
    /// <summary>
    /// Swaps Console.Out for a fresh writer before running the action, so the returned text holds
    /// only what the action printed.
    /// </summary>
    static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    [Fact]
    public void EachTargetKeepsItsModelsByName()
    {
        Assert.Equal("CloudReco Init!\nFront:\n  ImageTarget\n    PadeyeModel\n"
            + "Back:\n  ImageTarget\n    EmptyModel\n      Model plays Take 001\n"
            + "Poster:\n  ImageTarget\n    PadeyeModel\n    EmptyModel\n      Model plays nothing\n"
            + "CloudRecoEnabled: True\n", Output(() =>
            typeof(CloudHandler).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "Front", "Back", "Poster" } })));
    }

    [Fact]
    public void ErrorsAreLoggedAndStartWithoutCloudRecoThrowsNothing()
    {
        CloudHandler handler = new GameObject("Plain").AddComponent<CloudHandler>();
        Assert.Equal("CloudReco Init Error! : NoNetwork\nCloudReco Update Error! : NoNetwork\n", Output(() =>
        {
            handler.Start();
            handler.OnInitError(TargetFinder.InitState.NoNetwork);
            handler.OnUpdateError(TargetFinder.UpdateState.NoNetwork);
        }));
    }
}
