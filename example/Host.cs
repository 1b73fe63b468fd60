// Host: does Unity's player's part: loads level 0, then runs the player's commands one line at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Host has no fields of its own, so each Do call works only on what Engine holds: it parses one
/// line, drives the engine through Engine and Input calls, and reports through Print.
/// </summary>
public class Host
{
	/// <summary>
	/// Converts seconds into Engine.Frame calls: "wait 1.5" rounds 1.5 * 50 to 75 calls. Walk also
	/// uses it to size its per-frame step.
	/// </summary>
	const int FramesPerSecond = 50;
	const float WalkSpeed = 5;
	const string Usage = "usage: wait S | press KEY [N] | walk NAME | click NAME | click X Y | send NAME MESSAGE [ARG] | show | look NAME";

	public Host()
	{
		// Without the invariant culture, floats joined into strings in Show and Look could print
		// with a comma as the decimal mark on some machines.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		// Levels.Build is the builder for every level number, level 0 included, so it is assigned
		// before the first load.
		Engine.levelBuilder = Levels.Build;
		Engine.LoadLevel(0);
	}

	public void Do(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs of
		// it, so "  click   Main Camera " gives ["click", "Main", "Camera"].
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Rejoins every word after the command with single spaces, so names with spaces survive.
		// For a one-word line the count is 0 and rest is empty.
		string rest = string.Join(" ", w, 1, w.Length - 1);
		float x, y;
		// n starts at 1 so "press space" presses once; the third word overwrites it only when it
		// parses as an int.
		int n = 1;
		// The numeric "click X Y" branch comes before "click NAME", so any two-number click goes
		// to a screen point. Lines that match no branch, such as "wait" alone or "show all", print
		// Usage.
		if (w[0] == "wait" && w.Length == 2 && Number(w[1], out x))
			Run((int)Math.Round(x * FramesPerSecond));
		else if (w[0] == "press" && (w.Length == 2 || (w.Length == 3 && int.TryParse(w[2], out n))))
			Press(w[1], n);
		else if (w[0] == "walk" && w.Length > 1)
			Walk(rest);
		else if (w[0] == "click" && w.Length == 3 && Number(w[1], out x) && Number(w[2], out y))
		{
			Engine.ClickAt(x, y);
			// One frame passes after the click before the next command is read.
			Run(1);
		}
		else if (w[0] == "click" && w.Length > 1)
		{
			GameObject go = Find(rest);
			if (go == null) Print("no object " + rest);
			else
			{
				Engine.Click(go);
				Run(1);
			}
		}
		else if (w[0] == "send" && w.Length > 2)
			Send(w);
		else if (w[0] == "show" && w.Length == 1)
			Show();
		else if (w[0] == "look" && w.Length > 1)
			Look(rest);
		else
			Print(Usage);
	}

	static void Run(int frames)
	{
		// A zero or negative count calls nothing; "wait 0.005" rounds 0.25 down to 0 frames.
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	static void Press(string keyName, int times)
	{
		KeyCode key;
		// Key names are matched case-insensitively, so "space" and "Space" both work. Each press
		// holds the key for 3 frames and releases it for 3, so "press A 2" takes 12 frames.
		if (!Enum.TryParse<KeyCode>(keyName, true, out key))
		{
			Print("no key " + keyName);
			return;
		}
		for (int i = 0; i < times; i++)
		{
			Input.SetKey(key, true);
			Run(3);
			Input.SetKey(key, false);
			Run(3);
		}
	}

	// Walks the player straight to the object (the nearest one of that name), moving it with its
	// CharacterController before each frame, until it arrives or the object or the level is gone.
	static void Walk(string name)
	{
		GameObject player = Find("player");
		CharacterController controller = player == null ? null : player.GetComponent<CharacterController>();
		if (controller == null)
		{
			Print("no player to walk");
			return;
		}
		// Measured from the player's position, so of several objects with that name the walk heads
		// for the closest active one.
		GameObject target = Nearest(name, player.transform.position);
		if (target == null)
		{
			Print("no object " + name);
			return;
		}
		// 5 / 50 = 0.1 units per frame.
		float step = WalkSpeed / FramesPerSecond;
		// Caps the walk at 120 seconds, 6000 frames, so an unreachable target still ends the
		// command.
		for (int i = 0; i < 120 * FramesPerSecond; i++)
		{
			// Checked before every step, because any frame may destroy the target, the player, or
			// the whole level.
			if (Gone(target) || Gone(player)) return;
			Vector3 way = target.transform.position - player.transform.position;
			// Dropping the height difference keeps the walk horizontal: a target at (3, 5, 4) from
			// a player at (0, 1, 0) gives way (3, 0, 4) and distance 5.
			way.y = 0;
			float distance = way.magnitude;
			// The last move covers exactly the remaining distance instead of a full step, so the
			// player does not overshoot.
			if (distance <= step)
			{
				controller.Move(way);
				Engine.Frame();
				break;
			}
			// Scales the direction to one step: at distance 5, way (3, 0, 4) becomes a move of
			// (0.06, 0, 0.08).
			controller.Move(way * (step / distance));
			Engine.Frame();
		}
		// Runs after arrival or the frame limit, but not after an early return from a Gone check.
		if (!Gone(player)) controller.Move(Vector3.zero);
	}

	// The web page calling into the game; the object's name may have spaces ("Main Camera").
	static void Send(string[] w)
	{
		// Tries the longest name first and always leaves at least one word for the message. "send
		// Main Camera Shake 2" tries "Main Camera Shake", then finds "Main Camera", and sends
		// "Shake" with the string argument "2".
		for (int words = w.Length - 2; words >= 1; words--)
		{
			GameObject go = Find(string.Join(" ", w, 1, words));
			if (go == null) continue;
			string message = w[words + 1];
			if (w.Length > words + 2) go.SendMessage(message, string.Join(" ", w, words + 2, w.Length - words - 2));
			else go.SendMessage(message);
			return;
		}
		// Only the first word is echoed back, even when the intended name had several.
		Print("no object " + w[1]);
	}

	static void Show()
	{
		// Lists what GUI recorded as drawn, then the text of each active object's GUIText.
		// Newlines are escaped so each entry stays on one output line.
		foreach (GUI.Item item in GUI.drawn)
		{
			Rect r = item.position;
			Print(item.kind + " (" + r.x + ", " + r.y + ", " + r.width + ", " + r.height + ") " + item.text);
		}
		foreach (GameObject go in Engine.objects)
		{
			GUIText t = go.activeInHierarchy ? go.GetComponent<GUIText>() : null;
			if (t != null) Print("GUIText " + go.name + ": " + (t.text == null ? "" : t.text.Replace("\n", "\\n")));
		}
	}

	static void Look(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			Print("no object " + name);
			return;
		}
		// Prints one header line, then the child names, then for each component its public fields
		// and readable properties.
		Print(go.name + ": active " + go.activeInHierarchy + ", position " + Text(go.transform.position) + ", tag " + go.tag);
		string children = "";
		for (int i = 0; i < go.transform.childCount; i++) children += (i > 0 ? ", " : "") + go.transform.GetChild(i).name;
		if (children != "") Print("  children: " + children);
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			Print("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Print("    " + f.Name + " = " + Text(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Skips write-only and indexed properties, and those declared on Component itself
				// or higher up, since Component is not a subclass of itself.
				if (!p.CanRead || p.GetIndexParameters().Length > 0 || !p.DeclaringType.IsSubclassOf(typeof(Component))) continue;
				object value;
				// A getter that throws is shown as "?" so one bad property does not end the
				// listing.
				try { value = p.GetValue(c, null); }
				catch (Exception) { value = "?"; }
				Print("    " + p.Name + " = " + Text(value));
			}
		}
	}

	// A value as text: engine objects by name, structs by their fields, lists by their items.
	static string Text(object v)
	{
		if (v == null) return "null";
		UnityEngine.Object o = v as UnityEngine.Object;
		// The cast to object tests the plain reference; the object's own truth test then tells a
		// live object from one that reads as destroyed.
		if ((object)o != null) return o ? o.ToString() : "null (destroyed)";
		// Strings must be tested before IEnumerable, since a string is enumerable and would
		// otherwise print character by character.
		if (v is string) return "\"" + ((string)v).Replace("\n", "\\n") + "\"";
		// At most three decimals: 1.23456 prints as "1.235" and 2 as "2".
		if (v is float) return ((float)v).ToString("0.###");
		if (v is IEnumerable)
		{
			string s = "";
			// Items go through Text again, so nested lists and engine objects inside lists print
			// the same way.
			foreach (object item in (IEnumerable)v) s += (s == "" ? "" : ", ") + Text(item);
			return "[" + s + "]";
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	// An object by name: an active one if there is one, else any.
	static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.objects)
		{
			if (go.name != name) continue;
			// The first active match ends the search. Otherwise the first inactive match seen is
			// kept, and null comes back when no name matches.
			if (go.activeInHierarchy) return go;
			if (found == null) found = go;
		}
		return found;
	}

	static GameObject Nearest(string name, Vector3 from)
	{
		GameObject best = null;
		float bestDistance = float.MaxValue;
		foreach (GameObject go in Engine.objects)
		{
			// Only active objects compete; on equal distance the earlier one in Engine.objects
			// wins.
			if (go.name != name || !go.activeInHierarchy) continue;
			float d = Vector3.Distance(go.transform.position, from);
			if (d < bestDistance)
			{
				best = go;
				bestDistance = d;
			}
		}
		// With no active match, Find can only return the first inactive one, or null.
		return best == null ? Find(name) : best;
	}

	static bool Gone(GameObject go)
	{
		// Covers both an object whose own truth test fails and one no longer listed in
		// Engine.objects.
		return !go || !Engine.objects.Contains(go);
	}

	static bool Number(string s, out float value)
	{
		// The Float style allows a sign, a decimal point and an exponent, so "1e1" reads as 10,
		// with '.' as the decimal mark whatever the thread culture.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Print(string line)
	{
		Engine.output(line);
	}
}
