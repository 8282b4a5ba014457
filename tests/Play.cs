using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared saved settings, with what the game prints recorded, and fails if
// anything printed an error.
public abstract class Play : IDisposable
{
	static readonly StringWriter printed = new StringWriter();

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "shooter_tests_playerprefs.txt"));
		Program.setup();
		Console.SetOut(printed);
	}

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.quit = false;
		GameManager.head_shot_count = 0;
		clear();
	}

	public void Dispose()
	{
		Assert.DoesNotContain("error:", output);
	}

	protected static string output { get { return printed.ToString(); } }

	protected static void clear()
	{
		printed.GetStringBuilder().Clear();
	}

	protected static void load(string scene)
	{
		SceneManager.LoadScene(scene);
		Host.frame();
	}

	protected static void load_level(int level_no)
	{
		GameManager.level_no = level_no;
		load("game");
	}

	protected static void press(string line)
	{
		Program.press(line);
	}

	protected static GameObject find(string name)
	{
		return Program.find(name);
	}

	protected static bool shown(string name)
	{
		return find(name).activeSelf;
	}

	protected static string text(string name)
	{
		return find(name).GetComponent<Text>().text;
	}
}
