using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels on the engine stand-in, whose state is static: the game starts once,
/// as on a device, and each test then loads the level that it needs.
/// </summary>
static class Play
{
	public const float Frame = 1.0f / 60.0f;

	// The start's own test: level 0, then after 3 s and the 1 s fade the main menu.
	public static readonly Lazy<bool> Started = new Lazy<bool>(() =>
	{
		Levels.Register();
		Application.LoadLevel(0);
		Run(4.0f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.True(Fader.Instance.Alpha > 0.9f);
		Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Run(1.0f);
		Assert.Equal(0, Fader.Instance.Alpha);
		return true;
	});

	public static void Load(int level)
	{
		Assert.True(Started.Value);
		Time.timeScale = 1;
		Run(3);
		Application.LoadLevel(level);
		Run(2 * Frame);
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame); i++)
			Host.Frame(Frame);
	}

	public static T Get<T>(string name) where T : class
	{
		return Host.Objects.Find(o => o.name == name).GetComponent<T>();
	}

	public static bool Active(string name)
	{
		return Host.Objects.Find(o => o.name == name).activeSelf;
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
