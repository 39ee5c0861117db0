using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// What Unity and the device do around the game's scripts: load GameScene, run the player loop, turn typed
// commands into input and print what the screen shows.
public static class Host
{
	/// <summary>
	/// Order matters: input, the quit flag, time scale, the random seed and the clock are all reset
	/// before the scene loads, so Awake and Start see a clean state. Seed 0 makes every run repeat.
	/// </summary>
	public static void Start()
	{
		Input.Reset();
		EngineLoop.quitRequested = false;
		Time.timeScale = 1f;
		UnityEngine.Random.InitState(0);
		EngineLoop.ResetClock();
		// Buttons are cleared inside the builder, so buttons left from an earlier scene are gone
		// before GameScene.Build adds new ones.
		EngineLoop.LoadScene("GameScene", () => { UiButtons.Clear(); GameScene.Build(); });
	}

	public static void Frames(int n)
	{
		// Stops early once quit is requested. An n of zero or less runs no frame.
		for (int i = 0; i < n && !EngineLoop.quitRequested; i++) EngineLoop.Frame();
	}

	/// <summary>
	/// Commands give y from the top of the screen, but Unity counts from the bottom. With a height
	/// of 600, y=100 becomes 500.
	/// </summary>
	static void Mouse(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }

	// How many arguments each command needs, and whether they are numbers: checked before the command acts.
	static readonly Dictionary<string, (int count, bool numbers)> arguments = new Dictionary<string, (int, bool)>
	{
		["frames"] = (1, true), ["key"] = (2, false), ["press"] = (1, false), ["click"] = (2, true), ["hold"] = (3, true),
		["touch"] = (2, true), ["swipe"] = (5, true), ["button"] = (1, false), ["set"] = (4, false),
	};

	public static string Command(string line)
	{
		// Repeated spaces are dropped, so "click  10 20" still gives three parts.
		var p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return "";
		Func<int, float> num = i => float.Parse(p[i], CultureInfo.InvariantCulture);
		// p[0] is the command, so p.Length <= count means too few arguments. For example, "click
		// 10" has length 2 against a count of 2. Extra arguments are ignored. Commands missing
		// from the table, such as screen and quit, skip this check.
		if (arguments.TryGetValue(p[0], out var need) && (p.Length <= need.count
			|| need.numbers && !p.Skip(1).Take(need.count).All(a => float.TryParse(a, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _))))
			return "bad arguments: " + line.Trim() + "\n";
		KeyCode key = KeyCode.None;
		// The key name is checked before the switch and ignores case, so "key a down" and "key A
		// down" both work.
		if ((p[0] == "key" || p[0] == "press") && !Enum.TryParse(p[1], true, out key)) return "unknown key: " + p[1] + "\n";
		switch (p[0])
		{
			case "frames": Frames((int)num(1)); return "";
			// Only the word "down" presses. Any other third word releases the key.
			case "key": Input.SetKey(key, p[2] == "down"); return "";
			case "press":
				// The key is held for one frame and released for one, so the game sees both the
				// down and the up edge.
				Input.SetKey(key, true); Frames(1); Input.SetKey(key, false); Frames(1); return "";
			case "click": Hold(num(1), num(2), 1); return "";
			case "hold": Hold(num(1), num(2), (int)num(3)); return "";
			case "touch":
				var at = new Vector2(num(1), Screen.height - num(2));
				// Began and Ended each get their own frame, so scripts see a tap start and a tap
				// end.
				Input.SetTouches(new Touch { position = at, phase = TouchPhase.Began }); Frames(1);
				Input.SetTouches(new Touch { position = at, phase = TouchPhase.Ended }); Frames(1);
				// With no arguments the touch list is emptied, so no finger stays down afterwards.
				Input.SetTouches(); return "";
			case "swipe": Swipe(num(1), num(2), num(3), num(4), (int)num(5)); return "";
			case "button":
				if (!UiButtons.Press(p[1])) return "no button " + p[1] + " is showing\n";
				Frames(1); return "";
			case "set": return Set(p[1], p[2], p[3], p[4]);
			case "screen": return ScreenText();
			case "quit": Application.Quit(); return "";
			default: return "unknown command: " + p[0] + "\n";
		}
	}

	static void Hold(float x, float y, int frames)
	{
		Mouse(x, y);
		Input.SetMouseButton(0, true);
		Frames(frames);
		Input.SetMouseButton(0, false);
		Frames(1);
	}

	// One finger from (x1,y1) to (x2,y2) over n frames, then lifted.
	static void Swipe(float x1, float y1, float x2, float y2, int n)
	{
		// Runs n+1 frames: Began at i=0, Moved in between, Ended at i=n. From x 0 to 10 with n=2,
		// the x values are 0, 5 and 10.
		for (int i = 0; i <= n; i++)
		{
			var at = new Vector2(x1 + (x2 - x1) * i / n, Screen.height - (y1 + (y2 - y1) * i / n));
			Input.SetTouches(new Touch { position = at, phase = i == 0 ? TouchPhase.Began : i == n ? TouchPhase.Ended : TouchPhase.Moved }); Frames(1);
		}
		Input.SetTouches();
	}

	// What Unity's inspector does while the game plays: sets a public field (FIELD may be a dotted path into a
	// serializable field) of the named object's component, VALUE parsed to the field's type.
	static string Set(string objectName, string typeName, string path, string value)
	{
		var go = GameObject.Find(objectName);
		if (go == null) return "no object " + objectName + "\n";
		object target = Named(go, typeName);
		if (target == null) return "no component " + typeName + " on " + objectName + "\n";
		FieldInfo f = null;
		var outer = new List<(object owner, FieldInfo field)>();
		foreach (var name in path.Split('.'))
		{
			// The owner and field are recorded before descending, because GetValue returns a copy
			// when the field holds a struct.
			if (f != null) { outer.Add((target, f)); target = f.GetValue(target); }
			// The lookup stops with an error at the first missing name, including when a step in
			// the path holds null.
			f = target?.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
			if (f == null) return "no field " + path + " in " + typeName + "\n";
		}
		// Enum names are matched as written. Other types are parsed with the invariant culture, so
		// "0.5" works whatever the device locale.
		try { f.SetValue(target, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture)); }
		catch (Exception e) when (e is FormatException || e is ArgumentException) { return "not a " + f.FieldType.Name + ": " + value + "\n"; }
		// A struct on the path was changed as a copy: store each one back into the field that holds it.
		for (int i = outer.Count - 1; i >= 0; i--) { outer[i].field.SetValue(outer[i].owner, target); target = outer[i].owner; }
		return "";
	}

	/// <summary>
	/// Matches the short type name only and returns the first component that matches.
	/// </summary>
	static Component Named(GameObject go, string typeName)
	{
		foreach (var c in go.GetComponents<Component>())
			if (c.GetType().Name == typeName) return c;
		return null;
	}

	/// <summary>
	/// Lists objects that are active in the hierarchy. GUI parts are listed only when enabled.
	/// </summary>
	public static string ScreenText()
	{
		var sb = new StringBuilder();
		sb.AppendLine("-- screen, frame " + EngineLoop.frameCount + " --");
		foreach (var d in GUI.Draws) sb.AppendLine(d.ToString());
		foreach (var go in EngineLoop.Objects)
		{
			if (!go.activeInHierarchy) continue;
			foreach (var t in go.GetComponents<GUITexture>())
				if (t.enabled) sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "GUITexture {0} <{1}> [{2:0},{3:0} {4:0}x{5:0}]", go.name, t.texture != null ? t.texture.name : "",
					t.pixelInset.x, t.pixelInset.y, t.pixelInset.width, t.pixelInset.height));
			foreach (var t in go.GetComponents<GUIText>())
				if (t.enabled) sb.AppendLine("GUIText " + go.name + " \"" + t.text + "\"");
			foreach (var t in go.GetComponents<UnityEngine.UI.Text>())
				if (t.enabled) sb.AppendLine("Text " + go.name + " \"" + t.text + "\"");
			foreach (var t in go.GetComponents<UnityEngine.UI.Image>())
				if (t.enabled) sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "Image {0} rgba({1:0.##},{2:0.##},{3:0.##},{4:0.##})", go.name, t.color.r, t.color.g, t.color.b, t.color.a));
			var renderer = go.GetComponent<Renderer>();
			// A disabled renderer hides the object's text meshes. An object with no renderer still
			// has its text meshes listed.
			if (renderer != null && !renderer.enabled) continue;
			foreach (var t in go.GetComponents<TextMesh>())
				sb.AppendLine("TextMesh " + go.name + " \"" + t.text + "\"");
			foreach (var t in go.GetComponents<EasyFontTextMesh>())
				sb.AppendLine("EasyFontTextMesh " + go.name + " \"" + t.Text + "\"");
		}
		// Terrain chunks count only when their renderer is enabled.
		var terrain = GameObject.Find("TerrainProgression").GetComponent<TerrainProgression>();
		foreach (var chunks in new[] { terrain.first, terrain.second })
			foreach (var c in chunks.chunkC)
				foreach (var chunk in new[] { c.chunkC1.chunk, c.chunkC2.chunk })
					if (chunk.GetComponent<Renderer>().enabled) sb.AppendLine("terrain chunk " + chunk.name);
		foreach (var name in UiButtons.Showing()) sb.AppendLine("uGUI button " + name);
		sb.AppendLine(Status());
		return sb.ToString();
	}

	/// <summary>
	/// Also reads non-public fields. Returns null if the object, component or field is absent.
	/// </summary>
	public static object Field(string objectName, string typeName, string field)
	{
		var go = GameObject.Find(objectName);
		var c = go != null ? Named(go, typeName) : null;
		return c?.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(c);
	}

	static string Status()
	{
		var cart = GameObject.Find("CartContainer");
		var rb = cart != null ? cart.GetComponent<Rigidbody>() : null;
		// "is true" also covers a null result, so a missing DragStunts shows "off" and "-".
		return string.Format(CultureInfo.InvariantCulture, "status: money={0} jumpStage={1} gameState={2} speed={3:0.0} distance={4} orderNo={5} puzzle={6}/{7}",
			Field("Save", "Save", "money"), Field("CartContainer", "CartBehav", "jumpStage"), Field("ScriptContainer", "Shop", "gameState"),
			rb != null ? rb.velocity.magnitude : 0f, Field("ScriptContainer", "CounterBehav", "metersRight"), Field("ButtonManager", "SlideButtonManager", "orderNo"),
			Field("DragStunts", "DragStunts", "timerOn") is true ? "on" : "off", Field("DragStunts", "DragStunts", "victory") is true ? "victory" : "-");
	}
}
