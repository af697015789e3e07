using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scenes afresh, with nothing saved, types the example's commands
/// and reads the screen and what was printed.
/// </summary>
public class scene_test : IDisposable
{
	protected Host host;
	readonly StringWriter output = new StringWriter ();

	public scene_test ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		IngameGui.rate_us_iterator = 1;
		GameManager.total_enemies_killed = 0;
		read_date.dev_release = false;
		tut_manager_for_main_menu.is_tut_running = false;
		main_menu_1.coming_from_inner_scene = main_menu_1.dummy = false;
		game_data.Instance.level_no = 0;
		Console.SetOut (output);
		host = new Host ();
	}

	public void Dispose ()
	{
		foreach (GameObject o in host.objects) {
			o.SetActive (false);
		}
	}

	protected void run (params string [] lines)
	{
		foreach (string line in lines) {
			host.run (line);
		}
	}

	// The HUD's first frames, playing the given level.
	protected void start (int level)
	{
		run ("set game_data.level_no " + level, "wait 0.1");
	}

	// Wins the level with the newest unlocked level, kills and time left given.
	protected void win (int level, int unlocked, int kills, string time_remain)
	{
		run ("pref level_no " + unlocked);
		start (level);
		run ("set GameManager.total_enemies_killed " + kills, "set IngameGui.time_remain " + time_remain, "press Ingamegui game_ended true");
	}

	protected bool shown (string name)
	{
		return host.find (name).activeSelf;
	}

	protected string text (string name)
	{
		return host.find ("Ingamegui." + name).GetComponent<Text> ().text;
	}

	protected Image image (string name)
	{
		return host.find (name).GetComponent<Image> ();
	}

	protected int printed (string what)
	{
		return Regex.Matches (output.ToString (), Regex.Escape (what)).Count;
	}
}
