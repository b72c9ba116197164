// The start: does the host's part of the engine. It registers the scenes, loads the menu and
// turns typed commands, one a line, into the presses, keys and messages that the engine and NGUI
// would deliver. Debug.Log lines and opened addresses print as they happen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Commands.Run(line));
	}

	/// <summary>Registers the scenes, loads the menu and runs its first frame.</summary>
	public static void Boot()
	{
		Scenes.Register();
		Engine.LoadLevel(0);
		Engine.Frame(1 / 60f);
	}
}

public static class Commands
{
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
		?? Engine.Objects.FirstOrDefault(o => o.name == name);

	/// <summary>Runs one typed command and returns what it shows.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		GameObject target = w.Length > 1 ? Named(w[1]) : null;
		if (w.Length > 1 && target == null && (w[0] == "press" || w[0] == "down" || w[0] == "up" || w[0] == "send" || w[0] == "move" || w[0] == "show"))
			return "no object " + w[1] + "\n";
		switch (w[0])
		{
			case "press":
				target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				break;
			case "down":
			case "up":
				target.SendMessage("OnPress", w[0] == "down", SendMessageOptions.DontRequireReceiver);
				break;
			case "send":
				target.SendMessage(w[2], w.Length > 3 ? w[3] : null, SendMessageOptions.RequireReceiver);
				break;
			case "key":
			case "unkey":
				Input.SetKey(w[1], w[0] == "key");
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(w[1]), 0, 0);
				break;
			case "platform":
				Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
				break;
			case "move":
				target.transform.localPosition = new Vector3(Number(w[2]), Number(w[3]), w.Length > 4 ? Number(w[4]) : 0);
				break;
			case "wait":
				for (int i = Mathf.RoundToInt(Number(w[1]) * 60); i > 0; i--) Engine.Frame(1 / 60f);
				break;
			case "show":
				return target == null ? Show() : target.name + " " + target.transform.position + " rotation " + target.transform.eulerAngles
					+ (target.animation?.playing is string clip ? " playing " + clip : "")
					+ (target.renderer is Renderer shown && !shown.enabled ? " hidden" : "")
					+ (target.activeInHierarchy ? " active" : " inactive") + "\n";
			default:
				return "unknown command " + w[0] + "\n";
		}
		return "";
	}

	// Every active label and slider that no closed window hides, and every open window.
	static string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy && !InClosedWindow(o.transform.parent)))
		{
			if (go.GetComponent<UILabel>() is UILabel label) text.Append(go.name + ": " + label.text + "\n");
			if (go.GetComponent<UISlider>() is UISlider slider) text.Append(go.name + ": " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
			if (go.GetComponent<UITweener>() is UITweener tweener && tweener.shown) text.Append("window " + go.name + " open\n");
		}
		return text.ToString();
	}

	static bool InClosedWindow(Transform t) =>
		t != null && ((t.GetComponent<UITweener>() is UITweener w && !w.shown) || InClosedWindow(t.parent));
}
