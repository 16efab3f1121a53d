// The host's part of the Unity player: creates the start object, runs frames, delivers clicks and
// prints what the screen shows. Commands on standard input, one a line:
//   click NAME     presses the Button on GameObject.Find(NAME)
//   wait SECONDS   runs frames of game time
//   show           prints "parent/name: value" for each active object that shows something
using System;
using System.Globalization;
using Game.Scripts.MonoBehavior;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const float FRAME = 0.02f;

new GameObject("Core").AddComponent<Core>();
Time.RunFrame(FRAME);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] command = line.Trim().Split(' ', 2);
	switch (command[0])
	{
		case "click":
			Button button = GameObject.Find(command[1])?.GetComponent<Button>();
			if (button == null)
			{
				Console.WriteLine("no button: " + command[1]);
			}
			else
			{
				button.onClick.Invoke();
			}
			break;
		case "wait":
			for (float waited = 0f; waited < float.Parse(command[1], CultureInfo.InvariantCulture); waited += FRAME)
			{
				Time.RunFrame(FRAME);
			}
			break;
		case "show":
			foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
			{
				Show(root);
			}
			break;
		default:
			Console.WriteLine("commands: click NAME, wait SECONDS, show");
			break;
	}
}

static void Show(GameObject gameObject)
{
	if (!gameObject.activeSelf)
	{
		return;
	}
	string value = gameObject.GetComponent<Text>()?.text;
	if (string.IsNullOrEmpty(value))
	{
		value = gameObject.GetComponent<Image>()?.sprite?.name ?? gameObject.GetComponent<RawImage>()?.texture?.name;
	}
	if (!string.IsNullOrEmpty(value))
	{
		Transform parent = gameObject.transform.parent;
		Console.WriteLine((parent != null ? parent.gameObject.name + "/" : "") + gameObject.name + ": " + value);
	}
	foreach (Transform child in gameObject.transform)
	{
		Show(child.gameObject);
	}
}
