/*
 * Runs the game headlessly for the tests. Start clears every object, and the saved preferences
 * unless keepPrefs is set, then builds a fresh Core. The other helpers find scene objects by name
 * and advance time in fixed 0.02-second frames.
 */
using Game.Scripts.MonoBehavior;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: Core on a new scene, frames, clicks.
/// </summary>
static class Play
{
	public static void Start(bool keepPrefs = false)
	{
		Object.DestroyAll();
		if (!keepPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		new GameObject("Core").AddComponent<Core>();
		Wait(0.1f);
	}

	public static void Click(string name, float wait = 0.1f)
	{
		// A name that matches no object makes this throw; use Shown to test presence instead.
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
		Wait(wait);
	}

	public static void Wait(float seconds)
	{
		// A wait rounds up to whole 0.02 s frames, and a wait of zero or less runs no frame.
		for (float waited = 0f; waited < seconds; waited += 0.02f)
		{
			Time.RunFrame(0.02f);
		}
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static int Credits
	{
		get { return int.Parse(Text("Player Credits")); }
	}
}
