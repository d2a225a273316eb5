/*
 * Drives the game from standard input in place of the engine: it builds the level, runs one
 * 1/30-second frame, then answers each line until end of input or quit. "show" prints the tree of
 * active objects and "wait N" runs frames. A line starting with GameGUI or a listed component name
 * calls a method on it by reflection, with the remaining words as its arguments.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The host plays the engine's part: it builds the level, runs frames and reads the player's commands.
public static class Program
{
	private static readonly string[] Components = { "GameFlow", "FeatureManager", "DialogueTracker", "GenericDialog" };
	
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Level.Build();
		// This first frame runs each active component's Start before any command is read.
		MonoBehaviour.RunFrame(1 / 30f);
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string answer = Execute(line);
			if(answer != null)
			{
				Console.WriteLine(answer);
			}
		}
	}
	
	public static string Execute(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if(words.Length == 1 && words[0] == "show")
		{
			StringBuilder text = new StringBuilder("Level " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
			foreach(GameObject root in GameObject.scene.Where(g => g.transform.parent == null))
			{
				Show(text, root.transform, "\n");
			}
			return text.ToString();
		}
		if(words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// Runs round(N*30) frames of 1/30 s each: wait 1 runs 30 frames, and wait 0.01 rounds
			// 0.3 down to none.
			for(int frame = 0; frame < Math.Round(seconds * 30); frame++)
			{
				MonoBehaviour.RunFrame(1 / 30f);
			}
			return null;
		}
		if(words.Length > 1 && (words[0] == "GameGUI" || Components.Contains(words[0])))
		{
			Type type = typeof(GameFlow).Assembly.GetType(words[0]);
			// GameGUI is called statically with no target. For the other types only a component on
			// an active object is found, so a hidden DialogueTracker answers "No active".
			object target = type == typeof(GameGUI) ? null : UnityEngine.Object.FindObjectOfType(type);
			return type != typeof(GameGUI) && target == null ? "No active " + words[0] + " in the scene." : Call(type, target, words);
		}
		return words.Length == 0 ? null : "Unknown command: " + line.Trim();
	}
	
	private static string Call(Type type, object target, string[] words)
	{
		// Non-public methods count for components, so private handlers such as GenericDialog's Yes
		// can be called; GameGUI offers only its public static ones.
		BindingFlags flags = target == null ? BindingFlags.Static | BindingFlags.Public : BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
		if(method == null)
		{
			return "No method " + words[1] + " taking " + (words.Length - 2) + " argument(s) on " + type.Name + ".";
		}
		try
		{
			// Enum parameters parse by member name and the others by invariant conversion:
			// "GameGUI SizeUp 2" turns "2" into an int, and a word that cannot convert lands in
			// the second catch.
			object[] args = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[i + 2]) : Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			object result = method.Invoke(target, args);
			return method.ReturnType == typeof(void) ? null : "=> " + result;
		}
		catch(TargetInvocationException ex)
		{
			return "Error in " + method.Name + ": " + ex.InnerException.Message;
		}
		catch(Exception ex)
		{
			return "Wrong argument for " + method.Name + ": " + ex.Message;
		}
	}
	
	private static void Show(StringBuilder text, Transform shown, string indent)
	{
		UIProgressBar bar = shown.GetComponent<UIProgressBar>();
		UIButton button = shown.GetComponent<UIButton>();
		SpriteText sprite = shown.GetComponent<SpriteText>();
		// An inactive object is left out together with all of its children.
		if(shown.gameObject.activeSelf)
		{
			text.Append(indent + shown.name);
			text.Append(bar == null ? "" : " bar " + bar.Value + " " + bar.color);
			text.Append(button == null ? "" : " button " + button.color);
			text.Append(sprite == null ? "" : " text \"" + sprite.Text + "\" id \"" + sprite.LocalizationID + "\"");
			text.Append(shown.rotation.Equals(new Quaternion()) ? "" : " rotation " + shown.rotation.eulerAngles);
			foreach(Transform child in shown)
			{
				Show(text, child, indent + "  ");
			}
		}
	}
}
