using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part. It opens the menu, then plays one frame (1/60 s) for
/// each line of standard input and prints what the screen shows, until the input ends or the game
/// quits. A line holds the keys held that frame (E, Q, W, A, S, D, JoystickButton0 ...),
/// "mouse X Y" to move the pointer, "click" to hold the left button, "xN" to repeat the frame N
/// times and "gizmos NAME" to draw the editor's gizmos with NAME selected.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Menu");
		Vector3 mouse = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			List<KeyCode> keys = new List<KeyCode>();
			bool click = false;
			int frames = 1;
			string selected = null;
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < words.Length; i++)
			{
				if (words[i] == "mouse" && i + 2 < words.Length)
					mouse = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), 0);
				else if (words[i] == "click")
					click = true;
				else if (words[i] == "gizmos" && i + 1 < words.Length)
					selected = words[++i];
				else if (words[i].StartsWith("x") && int.TryParse(words[i].Substring(1), out int n))
					frames = n;
				else if (Enum.TryParse(words[i], true, out KeyCode key) && Enum.IsDefined(key))
					keys.Add(key);
				else
					Console.WriteLine("not understood: " + words[i]);
			}
			Host.Hold(mouse, click, keys.ToArray());
			Host.Step(frames);
			if (selected != null)
				Host.DrawGizmos(GameObject.Find(selected));
			Console.WriteLine(Screenful());
		}
	}

	static string Screenful()
	{
		if (Host.quit)
			return "quit";
		if (Application.loadedLevelName == "Menu")
		{
			string hover = "none";
			foreach (GameObject button in new[] { Scenes.play, Scenes.credits, Scenes.quit })
				if (button.transform.localScale.x > 1)
					hover = string.Format("{0} x{1:F2}", button.name, button.transform.localScale.x);
			return string.Format("Menu | fader {0} | credits {1} | hover {2}",
				Scenes.fader.activeSelf ? Scenes.fader.GetComponent<tk2dSprite>().color.a.ToString("F2") : "off",
				Scenes.creditsPanel.activeSelf ? "shown" : "hidden", hover);
		}
		Light light = Scenes.lamp.GetComponent<Light>();
		Vector3 panel = Scenes.door.transform.GetChild(1).localRotation * Vector3.forward;
		AudioSource radio = Scenes.radio.GetComponent<AudioSource>();
		AgentBehaviors hunter = Scenes.hunter.GetComponent<AgentBehaviors>();
		return string.Format("House | t {0:F2} | player {1} | meter {2:F1} | light {3} {4:F2} | door {5:F0} | radio {6} pitch {7:F2} | hunter {8} {9} \"{10}\" alert {11}{12}{13}",
			Time.time, Scenes.body.transform.position, Scenes.player.GetComponent<PlayerBehavoir>().hunterAmount,
			light.enabled ? "on" : "off", light.intensity, Math.Atan2(panel.x, panel.z) / Mathf.Deg2Rad,
			radio.mute ? "muted" : "on", radio.pitch, hunter.currentState, Scenes.hunter.transform.position,
			hunter.scarenessText.text.Replace("\n", ""), hunter.GetComponent<AgentDetection>().alertSymbol.activeSelf ? "shown" : "off",
			Scenes.winScreen.activeSelf ? " | YOU WIN" : "", Scenes.loseScreen.activeSelf ? " | YOU LOSE" : "");
	}
}
