using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's start: plays Unity's part. It opens GameLoad, then reads commands from standard input,
/// one a line, until the input ends or the game quits:
/// tap NAME, key Escape, swipe DX DY, aim NAME, send NAME METHOD, wait SECONDS, load SCENE, show [NAME].
/// </summary>
public static class Host
{
	static Host()
	{
		Engine.SceneBuilder = Scenes.Build;
	}

	public static void Main()
	{
		Do("load GameLoad");
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) Do(line);
	}

	public static void Do(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		float a, b;
		KeyCode key;
		if (w[0] == "tap" && target != null)
			Engine.Tap(new Vector3(target.transform.position.x, target.transform.position.y, 0));
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out key))
			Engine.Press(key);
		else if (w[0] == "swipe" && w.Length == 3 && Number(w[1], out a) && Number(w[2], out b))
			Engine.Swipe(new Vector2(a, b));
		else if (w[0] == "aim" && target != null && GameObject.Find("Spawner") != null)
			GameObject.Find("Spawner").transform.LookAt(target.transform.position);
		else if (w[0] == "send" && target != null && w.Length == 3)
		{
			target.SendMessage(w[2]);
			Engine.Frame();
		}
		else if (w[0] == "wait" && w.Length == 2 && Number(w[1], out a))
			Engine.Run(a);
		else if (w[0] == "load" && w.Length == 2 && Scenes.Builders.ContainsKey(w[1]))
		{
			Application.LoadLevel(w[1]);
			Engine.Frame();
		}
		else if (w[0] == "show" && (w.Length == 1 || target != null))
			Show(target);
		else
			Console.WriteLine("? " + line + ": unknown command, or no active object or scene of that name");
	}

	static bool Number(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Show(GameObject only)
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		foreach (GameObject go in only != null ? new[] { only } : UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			string text = go.name + " " + go.transform.position;
			if (go.transform.localScale != Vector3.one) text += " scale " + go.transform.localScale;
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer != null && renderer.sprite != null) text += " sprite " + renderer.sprite.name;
			if (go.GetComponent<TextMesh>() != null) text += " \"" + go.GetComponent<TextMesh>().text + "\"";
			Console.WriteLine("  " + text);
		}
		foreach (FieldInfo f in typeof(Constants).GetFields())
		{
			string key = f.GetValue(null) as string;
			if (f.Name.StartsWith("PLAYER_PREF_") && PlayerPrefs.HasKey(key))
				Console.WriteLine("  pref " + key + " = " + (PlayerPrefs.GetInt(key) != 0 ? PlayerPrefs.GetInt(key) : PlayerPrefs.GetFloat(key)));
		}
	}
}
