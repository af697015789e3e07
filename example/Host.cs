// The start: a console host that does Unity's part for the game's screens and no more. It builds the
// main-menu and in-game scenes, runs frames and reads commands from standard input:
//   press <object> <method> [argument]   a button: the method on the object, e.g. SetActive true
//   pref <key> <value>                   saved data
//   set <class>.<field> <value>          what the game's other parts give
//   wait <seconds>                       frames pass
// After each command it prints what changed on screen and in the saved data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene object in memory, keeps all of them in one list and turns each text command
/// into a field write, a method call or frame time, then prints only what changed since the last
/// command.
/// </summary>
public class Host
{
	/// <summary>
	/// Every object made through make, in creation order. find returns the first one with a
	/// matching name, and look reports each of them.
	/// </summary>
	public readonly List<GameObject> objects = new List<GameObject> ();
	/// <summary>
	/// Receives each set of an instance field that does not belong to game_data.
	/// </summary>
	readonly IngameGui hud;
	/// <summary>
	/// The snapshot from the previous look. run compares the next snapshot against it, so only
	/// changes are printed.
	/// </summary>
	Dictionary<string, string> screen;

	public Host ()
	{
		// Header arrays get length 0. setting_menu_panel and adv_panel start hidden.
		fill (make ("header_panel").AddComponent<header_panel> (), 0, "setting_menu_panel adv_panel");
		// Weapon_Selection now sits under main_menu_panel, so hiding the main menu also takes it
		// out of the hierarchy. The settings test checks this through activeInHierarchy.
		find ("header_panel.Weapon_Selection").transform.parent = find ("header_panel.main_menu_panel").transform;
		// Five mission panels start hidden; a panel's script runs only when a SetActive command
		// shows it. Each array has levels_in_mission + 1 entries, for example 6, so names run from
		// _0 to _5 and the tests read _1 to _5.
		for (int m = 0; m < 5; m++) {
			GameObject panel = make ("mission_" + m);
			panel.SetActive (false);
			level_selection_locking locking = panel.AddComponent<level_selection_locking> ();
			locking.mission_selected = m;
			fill (locking, mission_sel_locking.levels_in_mission + 1, "");
		}
		// GameManager and IngameGui share this object, which carries the "Ingamegui" tag.
		GameObject gui = make ("Ingamegui", "Ingamegui");
		gui.AddComponent<GameManager> ();
		hud = gui.AddComponent<IngameGui> ();
		// Each HUD array has 5 entries, for example Hero_Images_0 to Hero_Images_4 and btns_0 to
		// btns_4.
		fill (hud, 5, "Nec_Panel level_fail_panel level_success_panel loading_panel pause_panel rate_us_panel"
			+ " share_us_panel want_to_rate doubled_panel share_added_coins adv_panel help_panel get_A_Life coinsField"
			+ " InGame_Tutorials native_banner");
		// This must come after fill, which is what assigns coinsJ and the two joystick objects.
		// The animator starts disabled so the win test can see it switched on.
		hud.coinsJ.AddComponent<Animator> ().enabled = false;
		// The joystick fields are plain GameObjects, so fill gives them no Image; both are added
		// here so their alpha and raycast can be read.
		hud.touch_joystick.AddComponent<Image> ();
		hud.handle_of_joystick.AddComponent<Image> ();
		foreach (string tag in new [] { "Player", "ingamemusic", "Time_Controller", "music_btn", "sound_btn" }) {
			make (tag, tag);
		}
		make ("tut_manager_for_main_menu", "tut_manager_for_main_menu").AddComponent<tut_manager_for_main_menu> ();
		make ("ads_obj", "ads_obj").AddComponent<ads_stand_in> ();
		// The first snapshot, so the first command prints only its own changes.
		screen = look ();
	}

	GameObject make (string name, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		objects.Add (o);
		return o;
	}

	// Gives each public field of the script an object named after it, as a scene does; arrays get
	// the given length. The objects named in hidden start hidden.
	void fill (MonoBehaviour script, int length, string hidden)
	{
		// The prefix names each object after its owner, for example field coinsJ on "Ingamegui"
		// becomes "Ingamegui.coinsJ" and array entries become "Ingamegui.Hero_Images_2".
		string owner = script.gameObject.name + ".";
		// Public fields of any other type are left as they are.
		foreach (FieldInfo f in script.GetType ().GetFields ()) {
			string name = owner + f.Name;
			if (f.FieldType == typeof (GameObject)) {
				f.SetValue (script, make (name));
			} else if (f.FieldType == typeof (Text)) {
				f.SetValue (script, make (name).AddComponent<Text> ());
			} else if (f.FieldType == typeof (Image)) {
				f.SetValue (script, make (name).AddComponent<Image> ());
			} else if (f.FieldType == typeof (GameObject [])) {
				GameObject [] array = new GameObject [length];
				for (int i = 0; i < length; i++) {
					array [i] = make (name + "_" + i);
				}
				f.SetValue (script, array);
			} else if (f.FieldType == typeof (Sprite [])) {
				Sprite [] array = new Sprite [length];
				for (int i = 0; i < length; i++) {
					array [i] = new Sprite { name = name + "_" + i };
				}
				f.SetValue (script, array);
			}
		}
		// A hidden name that matches no created object makes find throw, which stops the
		// construction.
		foreach (string name in hidden.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			find (owner + name).SetActive (false);
		}
	}

	/// <summary>
	/// Exact name match, first one wins. A miss throws, and run turns that into a "skipped" line.
	/// </summary>
	public GameObject find (string name)
	{
		GameObject o = objects.Find (x => x.name == name);
		if (o == null) {
			throw new ArgumentException ("no object " + name);
		}
		return o;
	}

	object value (string text, Type type)
	{
		// Text is converted with the invariant culture, so "59.6" becomes a float and "true" a
		// bool whatever the machine's locale.
		return type == typeof (GameObject) ? find (text) : Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Echoes the command, runs it, then prints every snapshot key that is new or whose value
	/// changed.
	/// </summary>
	public void run (string line)
	{
		Console.WriteLine ("> " + line);
		string [] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A blank or "#" line returns from run entirely, so no diff is printed for it.
			if (w.Length == 0 || w [0].StartsWith ("#")) {
				return;
			} else if (w [0] == "press" && (w.Length == 3 || w.Length == 4)) {
				press (find (w [1]), w [2], w.Length == 4 ? w [3] : null);
			} else if (w [0] == "pref" && w.Length == 3) {
				// Integer text is saved as an int and anything else as a string, so "pref Music
				// yes" stores a string.
				int number;
				if (int.TryParse (w [2], out number)) {
					PlayerPrefs.SetInt (w [1], number);
				} else {
					PlayerPrefs.SetString (w [1], w [2]);
				}
			} else if (w [0] == "set" && w.Length == 3 && w [1].Contains ('.')) {
				// Only the first two dot-separated parts are used.
				string [] names = w [1].Split ('.');
				FieldInfo f = typeof (IngameGui).Assembly.GetType (names [0]).GetField (names [1]);
				// Static fields need no owner. game_data's instance fields go to its single
				// Instance, and any other instance field goes to the HUD script.
				object owner = f.IsStatic ? null : f.DeclaringType == typeof (game_data) ? game_data.Instance : hud;
				f.SetValue (owner, value (w [2], f.FieldType));
			} else if (w [0] == "wait" && w.Length == 2) {
				Engine.run (float.Parse (w [1], CultureInfo.InvariantCulture));
			} else {
				throw new ArgumentException ("not understood");
			}
		} catch (Exception e) {
			// Reflection calls wrap the game's exception, so the inner message is the one shown.
			// The diff below still runs after a failed command.
			Console.WriteLine ("skipped: " + (e.InnerException ?? e).Message);
		}
		Dictionary<string, string> now = look ();
		foreach (KeyValuePair<string, string> item in now) {
			string before;
			if (!screen.TryGetValue (item.Key, out before) || before != item.Value) {
				Console.WriteLine ("  " + item.Key + " " + item.Value);
			}
		}
		screen = now;
	}

	// A button's click: the method of that name on the object itself or on one of its scripts.
	void press (GameObject target, string method, string argument)
	{
		int count = argument == null ? 0 : 1;
		List<object> targets = new List<object> { target };
		targets.AddRange (target.GetComponents<Component> ());
		foreach (object t in targets) {
			foreach (MethodInfo m in t.GetType ().GetMethods ()) {
				if (m.Name == method && m.GetParameters ().Length == count) {
					// The argument is converted to that method's own parameter type, for example a
					// GameObject looked up by name.
					m.Invoke (t, count == 0 ? null : new [] { value (argument, m.GetParameters () [0].ParameterType) });
					return;
				}
			}
		}
		throw new ArgumentException ("no method " + method + " on " + target.name);
	}

	Dictionary<string, string> look ()
	{
		Dictionary<string, string> s = new Dictionary<string, string> ();
		s ["time scale"] = Time.timeScale.ToString (CultureInfo.InvariantCulture);
		foreach (string key in new [] { "total_coins", "level_no", "Music", "Sound", "rate_us_pressed", "share_us_propmt" }) {
			// A key saved as a string shows that string. Otherwise the int default is used, so an
			// int key shows its number and a missing key shows "0".
			s ["saved " + key] = PlayerPrefs.GetString (key, PlayerPrefs.GetInt (key).ToString ());
		}
		foreach (GameObject o in objects) {
			// activeSelf is used, so a child under a hidden parent still reads "shown".
			s [o.name] = o.activeSelf ? "shown" : "hidden";
			Text text = o.GetComponent<Text> ();
			if (text != null) {
				s [o.name + " text"] = "\"" + text.text + "\"";
			}
			Image image = o.GetComponent<Image> ();
			if (image != null) {
				s [o.name + " sprite"] = image.sprite == null ? "none" : image.sprite.name;
				// Two decimals keep float noise from showing up as a change.
				s [o.name + " fill"] = image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture);
				s [o.name + " alpha"] = image.color.a.ToString ("0.00", CultureInfo.InvariantCulture);
				s [o.name + " raycast"] = image.raycastTarget ? "on" : "off";
			}
			Animator animator = o.GetComponent<Animator> ();
			if (animator != null) {
				s [o.name + " animator"] = animator.enabled ? "on" : "off";
			}
		}
		return s;
	}

	static void Main ()
	{
		Host host = new Host ();
		string line;
		// Reads commands until standard input ends.
		while ((line = Console.ReadLine ()) != null) {
			host.run (line);
		}
	}
}
