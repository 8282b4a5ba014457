// The engine's part: makes the prefabs, builds the two scenes as the editor would have laid them out
// (with blank placeholders for the art), loads the main menu and turns typed lines into button presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static GameObject[] levels;
	/// <summary>
	/// Enemy prefabs. A level's level_elements hold indices into this array.
	/// </summary>
	public static GameObject[] enemies;

	static void Main()
	{
		// Setup must come first. Objects are only prefabs when made before any scene exists, and
		// LoadScene rejects names that have not been added yet.
		setup();
		SceneManager.LoadScene("main_menu");
		// LoadScene only marks the scene as pending. This frame does the load and runs the first
		// Starts and Updates before any input is read.
		Host.frame();
		string line;
		// Stops at the end of input or once Application.Quit has set Host.quit. Each line is one
		// command.
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			press(line);
		}
	}

	// Prefabs are made before any scene is loaded; the scenes are registered in build order.
	public static void setup()
	{
		// Once levels is set, the prefabs and scenes already exist. A second run would make new
		// prefabs and register main_menu and game a second time.
		if (levels != null)
		{
			return;
		}
		enemies = new[] { prefab("soldier", "enemy"), prefab("sniper", "enemy") };
		// Level1 spawns prefabs 0, 1, 0 (soldier, sniper, soldier) over two spawn points.
		array_start_pos level1 = level("level1", new[] { 0, 1, 0 }, 2);
		level1.is_simple_level = true;
		array_start_pos level2 = level("level2", new[] { 0 }, 1);
		level2.is_prisonor_level = true;
		level2.total_time = 90;
		array_start_pos level3 = level("level3", new[] { 1 }, 1);
		level3.is_escape_mission = true;
		level3.spwan_gentle_man_escape_mission = 2;
		// Two gentleman spawn positions for the escape level, at x 0 and x 5, both at z 30.
		level3.gentle_man_pos_escape_mission = new[] { point(0, 30), point(5, 30) };
		level3.gentleman_prefab = prefab("gentleman", "Untagged");
		levels = new[] { level1.gameObject, level2.gameObject, level3.gameObject };
		// Registration order is the build order: main_menu gets index 0 and game gets index 1,
		// which is what Application.loadedLevel reports.
		Host.add_scene("main_menu", main_menu);
		Host.add_scene("game", game);
	}

	// OBJECT METHOD [ARGUMENT] sends a button press to a scene object, active or not, and runs a
	// frame; wait SECONDS runs frames for that long.
	public static void press(string line)
	{
		// Runs of spaces are dropped, so "ingame_gui  health_changes 40" gives three words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
		{
			// The invariant culture reads 0.5 with a dot whatever the machine's locale. Host.run
			// turns the seconds into frames of 0.02 s.
			Host.run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		// A single word names no method, so it goes straight to the usage message.
		GameObject target = words.Length > 1 ? find(words[0]) : null;
		if (target == null)
		{
			Debug.LogError(words.Length > 1 ? "no object " + words[0] : "type OBJECT METHOD [ARGUMENT] or wait SECONDS");
			return;
		}
		// Words past the third are ignored. The message reaches every script on the object that
		// has a method of that name.
		target.SendMessage(words[1], words.Length > 2 ? argument(words[2]) : null);
		// One frame after the press lets Starts, Updates, due timers and any scene load asked for
		// by the method take effect.
		Host.frame();
	}

	/// <summary>
	/// Turns a typed argument into an int, a bool, a scene object of that name, or else the word
	/// itself. For example, 40 gives the int 40 and false gives the bool false.
	/// </summary>
	static object argument(string word)
	{
		int number;
		bool flag;
		if (int.TryParse(word, out number))
		{
			return number;
		}
		if (bool.TryParse(word, out flag))
		{
			return flag;
		}
		return (object)find(word) ?? word;
	}

	public static GameObject find(string name)
	{
		// Searches only the loaded scene, inactive objects included, and takes the first of any
		// equal names. Host.objects is null before the first load, so call this only after a scene
		// has loaded.
		return Host.objects.FirstOrDefault(g => g.name == name);
	}

	static GameObject prefab(string name, string tag)
	{
		return new GameObject(name) { tag = tag };
	}

	static Transform point(float x, float z)
	{
		Transform t = new GameObject("point").transform;
		t.position = new Vector3(x, 0, z);
		return t;
	}

	/// <summary>
	/// The player starts at (0, 0, -10) and spawn point i sits at x 10·i, z 20, so two points give
	/// (10, 0, 20) and (20, 0, 20). The fail texts are read by language number, so the second text
	/// is the one shown for language 1.
	/// </summary>
	static array_start_pos level(string name, int[] elements, int spawn_points)
	{
		array_start_pos data = prefab(name, "env").AddComponent<array_start_pos>();
		data.player_start_pos = point(0, -10);
		data.array_enemy_pos = Enumerable.Range(1, spawn_points).Select(i => point(10 * i, 20)).ToArray();
		data.level_elements = elements;
		data.texts_for_level_fail = new[] { "Mission failed on " + name, "Mision fallida en " + name };
		return data;
	}

	// Every GameObject, Text and Image field left empty gets a blank object named after the field;
	// those named in hidden start hidden.
	static void placeholders(MonoBehaviour script, string hidden)
	{
		// Only public instance fields are seen, so private references stay empty.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			// Fields the builder has already set are kept, so each builder assigns its special
			// objects before calling this.
			if (field.GetValue(script) != null || (type != typeof(GameObject) && type != typeof(Text) && type != typeof(Image)))
			{
				continue;
			}
			GameObject blank = new GameObject(field.Name);
			field.SetValue(script, type == typeof(Text) ? blank.AddComponent<Text>() : type == typeof(Image) ? blank.AddComponent<Image>() : (object)blank);
			// Matches whole space-separated names. An empty list hides nothing.
			blank.SetActive(!hidden.Split(' ').Contains(field.Name));
		}
	}

	/// <summary>
	/// The object is made inactive during the scene build, so its scripts neither wake nor print
	/// until it is shown.
	/// </summary>
	static GameObject hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	// What both scenes hold: the camera with its music, click sound and GameManager1, the loading
	// screen, the ads object and the share object. Returns the loading screen.
	static GameObject common()
	{
		GameObject camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		// GameManager1 reads the mute settings in its Awake, which runs when the scene load wakes
		// the scene.
		GameManager1 manager = camera.AddComponent<GameManager1>();
		manager.music_source = camera.AddComponent<AudioSource>();
		manager.sound_source = camera.AddComponent<AudioSource>();
		manager.click_clip = new AudioClip { name = "click" };
		new GameObject("ads") { tag = "ads_obj" }.AddComponent<ads_manager>();
		new GameObject("share").AddComponent<Share>();
		GameObject loading = hidden("loading_obj");
		loading.AddComponent<loading_screen>();
		return loading;
	}

	static void main_menu()
	{
		common();
		GameObject panel = hidden("level_selection_panel");
		level_selection_locking locking = panel.AddComponent<level_selection_locking>();
		// Length 31 lets a level number from 1 to 30 index directly. Slot 0 stays null.
		locking.unlocked_levels = new GameObject[31];
		locking.locked_levels = new GameObject[31];
		for (int i = 1; i <= 30; i++)
		{
			locking.unlocked_levels[i] = hidden("unlocked_" + i);
			locking.locked_levels[i] = hidden("locked_" + i);
		}
		GameObject animations = new GameObject("unlock_animations");
		// All 31 Animators sit on one object, one for each slot, slot 0 included.
		locking.unlock_animators = Enumerable.Range(0, 31).Select(i => animations.AddComponent<Animator>()).ToArray();

		main_menu_1 menu = new GameObject("main_menu").AddComponent<main_menu_1>();
		menu.level_selection_panel = panel;
		menu.anim = new[] { new GameObject("anim") };
		// These panels start hidden. Every other empty GameObject, Text or Image field of the menu
		// starts shown.
		placeholders(menu, "setting_menu_panel main_menu_panel mission_selection_panel Weapon_Selection rate_us_panel header_panel store_panel store_penel_play nec_panel want_to_rate languages_panel");

		foreach (string setting in new[] { "Music", "Sound" })
		{
			GameObject button = new GameObject(setting.ToLower() + "_btn");
			button.AddComponent<Image>();
			sprite_swapper swapper = button.AddComponent<sprite_swapper>();
			// Music and Sound are the same keys GameManager1 reads as its mute settings.
			swapper.setting_name = setting;
			swapper.on_sprite = new Sprite { name = setting.ToLower() + "_on" };
			swapper.off_sprite = new Sprite { name = setting.ToLower() + "_off" };
		}

		GameObject title = new GameObject("title");
		title.AddComponent<Text>();
		// The title shows texts[language_number], so the array needs an entry for every language
		// number that can be saved.
		title.AddComponent<language_changer>().texts = new[] { "Play", "Jugar" };
	}

	public static void game()
	{
		GameObject loading = common();
		new GameObject("Player") { tag = "Player" };

		GameObject gui = new GameObject("ingame_gui") { tag = "ingamegui" };
		InGameGUI gui_script = gui.AddComponent<InGameGUI>();
		gui.AddComponent<GameManager>();
		// Both GUI fields point to the same object, so showing one shows the other.
		gui_script.ingame_panel = gui_script.ingame_penel = hidden("ingame_panel");
		gui_script.store_panel = hidden("store_panel");
		gui_script.store_panel.AddComponent<store>();
		gui_script.loading_obj = loading;
		placeholders(gui_script, "tutorial_panel pause_panel level_success_panel level_fail_panel rate_us_panel want_to_rate share_us_panel share_added_coins doubled_panel not_enough_panel next_btn adv_obj");

		new GameObject("store_item_controller") { tag = "store_item_controller" }.AddComponent<store_item_controller>();
		new GameObject("time_controller").AddComponent<time_controller>();

		game_starter starter = new GameObject("game_starter").AddComponent<game_starter>();
		// Slot 0 is null. Slot i takes levels[(i - 1) % 3], so levels 1, 4, 7 and so on use
		// level1, and level 30 uses level3.
		starter.env_array = Enumerable.Range(0, 31).Select(i => i == 0 ? null : levels[(i - 1) % 3]).ToArray();
		// All 31 slots share one Transform.
		starter.env_array_pos = Enumerable.Repeat(new GameObject("level_pos").transform, 31).ToArray();
		starter.prefabs_enemy_objs = enemies;
		starter.start_objs = new[] { new GameObject("splash") };
		placeholders(starter, "");
	}
}
