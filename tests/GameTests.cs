/*
 * Plays the game scene through the same typed button presses a user would send. The tests then
 * check what is shown, what text is written, what is saved in PlayerPrefs and what was printed.
 * Each test loads a level, presses buttons or runs frames, and then asserts. Settings saved at the
 * start of a test decide which branch the game takes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Looked up again on each use, because every load builds a new ingame_gui object.
	/// </summary>
	static InGameGUI gui { get { return find("ingame_gui").GetComponent<InGameGUI>(); } }

	static GameObject[] enemies()
	{
		// Scans only the current scene, so the enemy prefabs themselves are never counted.
		return Host.objects.Where(g => g.tag == "enemy").ToArray();
	}

	[Fact]
	public void The_chosen_level_is_built_its_enemies_spawned_and_play_starts()
	{
		load_level(1);
		array_start_pos level = find("level1(Clone)").GetComponent<array_start_pos>();
		Assert.Equal(level.player_start_pos.position, find("Player").transform.position);
		Vector3 a = level.array_enemy_pos[0].position, b = level.array_enemy_pos[1].position;
		// Level1's elements 0, 1, 0 pick soldier, sniper, soldier. With two spawn points, the
		// third enemy reuses the first point, giving a, b, a.
		Assert.Equal(new[] { "soldier(Clone)", "sniper(Clone)", "soldier(Clone)" }, enemies().Select(g => g.name));
		Assert.Equal(new[] { a, b, a }, enemies().Select(g => g.transform.position));
		// Time is stopped while the level is set up and restarted once play begins.
		Assert.True(output.IndexOf("time scale: 0") < output.IndexOf("time scale: 1"));
		Assert.Contains("ads: starter interstitial shown", output);
		Assert.False(shown("splash"));
		Assert.Equal("100", text("health_value_count"));
		Assert.Equal("0", text("enemies_killed_count"));
		Assert.Equal("0", text("air_strike_count"));
		// 0.28 s is 14 frames, and firing is still off. Two more frames (0.04 s) turn it on.
		Host.run(0.28f);
		Assert.False(gui.can_fire);
		Host.run(0.04f);
		Assert.True(gui.can_fire);

		// Here the ads object loses its ads_obj tag, so no ads object is found: time runs and Mode
		// stays 0.
		Host.add_scene("game_without_ads", () => { Program.game(); find("ads").tag = "Untagged"; });
		load("game_without_ads");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, gui.Mode);
	}

	[Fact]
	public void Level_zero_or_past_the_built_levels_starts_level_one()
	{
		// Levels 0 and 65 both fall back to level1 with level_no 1.
		foreach (int chosen in new[] { 0, 65 })
		{
			load_level(chosen);
			Assert.NotNull(find("level1(Clone)"));
			Assert.Equal(1, GameManager.level_no);
		}
		// Level 30 takes slot 30, which is levels[(30 - 1) % 3], the level3 prefab.
		load_level(30);
		Assert.NotNull(find("level3(Clone)"));
	}

	[Fact]
	public void Level_elements_above_6_or_past_the_enemy_prefabs_spawn_nothing_and_take_no_spawn_point()
	{
		// Edits the shared level1 prefab and the enemy array, and restores both in finally so
		// later tests see the first setup.
		array_start_pos data = Program.levels[0].GetComponent<array_start_pos>();
		int[] elements = data.level_elements;
		GameObject[] two = Program.enemies;
		try
		{
			// With two prefabs, element 2 has no prefab and spawns nothing. Only the sniper
			// spawns, and it takes the first spawn point.
			data.level_elements = new[] { 2, 1 };
			load_level(1);
			Assert.Equal(new[] { "sniper(Clone)" }, enemies().Select(g => g.name));
			Assert.Equal(data.array_enemy_pos[0].position, enemies()[0].transform.position);

			// Eight prefabs alternate soldier and sniper, so index 6 is a soldier and 7 lies above
			// 6. Only the soldier spawns, and the game logs its message.
			Program.enemies = Enumerable.Range(0, 8).Select(i => two[i % 2]).ToArray();
			data.level_elements = new[] { 7, 6 };
			load_level(1);
			Assert.Equal(new[] { "soldier(Clone)" }, enemies().Select(g => g.name));
			Assert.Contains("log: see your input regarding generation of the enemies", output);
		}
		finally
		{
			data.level_elements = elements;
			Program.enemies = two;
		}
	}

	[Fact]
	public void Items_are_used_when_owned_else_the_store_opens_and_goes_back()
	{
		PlayerPrefs.SetInt("air_strike_count", 2);
		PlayerPrefs.SetInt("medic_kit_count", 1);
		load_level(1);
		press("ingame_gui mission_objective_ok_pressed");
		// The strike clears all three enemies, adds them to the kill count, and leaves one strike
		// saved.
		press("ingame_gui air_strike_pressed");
		Assert.Empty(enemies());
		Assert.Equal("3", text("enemies_killed_count"));
		Assert.Equal(1, PlayerPrefs.GetInt("air_strike_count"));
		Assert.Equal("1", text("air_strike_count"));

		// 40 damage takes health from 100 to 60. The medic kit then restores 100 and spends the
		// only kit.
		press("ingame_gui health_changes 40");
		Assert.Equal("60", text("health_value_count"));
		press("ingame_gui medi_kit_pressed");
		Assert.Equal("100", text("health_value_count"));
		Assert.Equal(0, PlayerPrefs.GetInt("medic_kit_count"));

		// With no kits left, the store opens in place of the in-game panel, and back returns to
		// that panel.
		press("ingame_gui medi_kit_pressed");
		Assert.True(shown("store_panel"));
		Assert.False(shown("ingame_panel"));
		press("store_panel back_pressed");
		Assert.False(shown("store_panel"));
		Assert.True(shown("ingame_panel"));

		// Opened from the fail panel, the store's back button returns to the fail panel.
		press("ingame_gui game_is_ended false");
		press("ingame_gui buy_button_pressed");
		Assert.True(shown("store_panel"));
		Assert.False(shown("level_fail_panel"));
		press("store_panel back_pressed");
		Assert.True(shown("level_fail_panel"));
	}

	[Fact]
	public void Pause_and_resume_and_the_mission_objective()
	{
		load_level(1);
		press("ingame_gui mission_objective_ok_pressed");
		Assert.False(shown("mission_objective_panel"));
		Assert.True(shown("ingame_panel"));
		Assert.True(shown("tutorial_panel"));
		// Output is cleared so that the ad lines checked next come from the pause alone.
		clear();
		press("ingame_gui paused_btn_pressed");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("pause_panel"));
		Assert.True(shown("adv_obj"));
		Assert.False(shown("ingame_panel"));
		Assert.False(shown("native_banner"));
		Assert.Contains("ads: banner shown", output);
		Assert.Contains("ads: interstitial shown", output);
		press("ingame_gui resume_pressed");
		Assert.Equal(1, Time.timeScale);
		Assert.False(shown("pause_panel"));
		Assert.True(shown("ingame_panel"));
		Assert.True(shown("native_banner"));
		Assert.Contains("ads: banner hidden", output);

		// A saved tut value of 3 keeps the tutorial panel from showing after the objective.
		PlayerPrefs.SetInt("tut", 3);
		load_level(1);
		press("ingame_gui mission_objective_ok_pressed");
		Assert.False(shown("tutorial_panel"));
	}

	[Fact]
	public void A_won_level_pays_and_unlocks_a_lost_one_tells_why_in_the_chosen_language()
	{
		// With levels_unlocked at 1, winning level 1 unlocks level 2 and pays 25 coins.
		PlayerPrefs.SetInt("levels_unlocked", 1);
		load_level(1);
		press("ingame_gui game_is_ended true");
		Assert.Equal(25, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.True(shown("level_success_panel"));
		Assert.Equal("25", text("game_end_total_coins"));
		Assert.Contains("ads: interstitial shown", output);
		Assert.NotEqual(2, gui.Mode);
		// Mode becomes 2 within the first second after the win. The rate panel shows between one
		// and four seconds after the win.
		Host.run(1);
		Assert.Equal(2, gui.Mode);
		Assert.False(shown("rate_us_panel"));
		Host.run(3);
		Assert.True(shown("rate_us_panel"));
		Assert.True(shown("next_btn"));

		// Language 1 picks the level's second fail text.
		PlayerPrefs.SetInt("language_selected", 1);
		load_level(1);
		press("ingame_gui game_is_ended false");
		Assert.True(shown("level_fail_panel"));
		Assert.False(shown("level_success_panel"));
		Assert.Equal("Mision fallida en level1", text("level_fail_text"));
	}

	[Fact]
	public void Only_a_new_level_unlocks_and_pays_its_bonus_and_reaching_level_10_gives_three_air_strikes()
	{
		// Level 1 is already passed here, so with two head shots the win unlocks nothing and pays
		// 10 coins.
		PlayerPrefs.SetInt("levels_unlocked", 3);
		load_level(1);
		GameManager.head_shot_count = 2;
		press("ingame_gui game_is_ended true");
		Assert.Equal(3, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));

		// Passing level 9 unlocks level 10, adds three air strikes to the one saved, and adds 75
		// coins to the 10 already saved.
		PlayerPrefs.SetInt("levels_unlocked", 9);
		PlayerPrefs.SetInt("air_strike_count", 1);
		load_level(9);
		press("ingame_gui game_is_ended true");
		Assert.Equal(10, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.Equal(4, PlayerPrefs.GetInt("air_strike_count"));
		Assert.Equal(10 + 10 + 65, PlayerPrefs.GetInt("total_coins"));
	}

	[Fact]
	public void After_the_level_the_rate_panel_until_rated_then_the_share_panel_every_other_time()
	{
		load_level(1);
		press("ingame_gui check_is_heyzap_avail");
		Assert.True(shown("rate_us_panel"));
		Assert.True(shown("next_btn"));

		// Once the game is rated, the share panel shows on one call and not on the next. The
		// iterator is reset so the count starts from 0.
		PlayerPrefs.SetInt("rate_us_pressed", 1);
		InGameGUI.rate_us_iterator = 0;
		press("ingame_gui check_is_heyzap_avail");
		Assert.False(shown("rate_us_panel"));
		Assert.True(shown("share_us_panel"));
		press("ingame_gui check_is_heyzap_avail");
		Assert.False(shown("share_us_panel"));

		PlayerPrefs.SetInt("yes_no_rate_us", 0);
		load_level(5);
		press("ingame_gui check_for_rate");
		Assert.False(shown("share_us_panel"));
		Assert.True(shown("next_btn"));
	}

	[Fact]
	public void A_prisoner_level_runs_out_of_time_a_stealth_level_loses_on_a_shot_an_escape_spawns_once()
	{
		load_level(2);
		// Level2 has 90 s. One frame has passed, so 89.98 s shows as 01:29.
		Assert.Equal("01:29", text("time_remain_text"));
		// The clock text turns red within the 0.1 s around ten seconds left. The level fails only
		// when the time is up.
		Host.run(79.9f);
		Assert.NotEqual(Color.red, find("time_remain_text").GetComponent<Text>().color);
		Host.run(0.1f);
		Assert.Equal(Color.red, find("time_remain_text").GetComponent<Text>().color);
		Assert.False(shown("level_fail_panel"));
		Host.run(10.1f);
		Assert.True(shown("level_fail_panel"));

		// A shot loses the prisoner level unless the gentleman was spawned first.
		load_level(2);
		press("level2(Clone) spawn_gentle_man");
		press("ingame_gui bullet_fired");
		Assert.False(shown("level_fail_panel"));
		load_level(2);
		press("ingame_gui bullet_fired");
		Assert.True(shown("level_fail_panel"));

		// A second spawn call adds no gentlemen, so two exist, one for each position.
		load_level(3);
		press("level3(Clone) spawn_gentle_man");
		Host.run(0.1f);
		press("level3(Clone) spawn_gentle_man");
		Host.run(0.1f);
		press("ingame_gui bullet_fired");
		Assert.Equal(2, Host.objects.Count(g => g.name == "gentleman(Clone)"));
		Assert.False(shown("level_fail_panel"));
	}

	[Fact]
	public void After_the_level_rate_share_rewards_links_and_the_way_out()
	{
		load_level(1);
		press("ingame_gui game_is_ended true");
		press("ingame_gui rate_us_pressed");
		Assert.Contains("url: " + links.rate_us_link, output);
		Host.run(4);
		Assert.False(shown("rate_us_panel"));
		press("ingame_gui share_game");
		Assert.Contains("url: https://example.com/share?url=", output);
		// The win pays 25 and sharing adds 100, giving 125. The reward video then doubles that to
		// 250.
		Assert.Equal(125, PlayerPrefs.GetInt("total_coins"));
		Assert.True(shown("share_added_coins"));
		press("ingame_gui ok_pressed_share_added_coins");
		Assert.False(shown("share_added_coins"));
		press("ingame_gui reward_video_add_coins");
		Assert.Equal(250, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal("250", text("double_coins_text"));
		press("ingame_gui ok_pressed_doubled");
		Assert.False(shown("doubled_panel"));
		press("ingame_gui coins_add_pressed");
		Assert.True(shown("not_enough_panel"));
		press("ingame_gui open_more_games");
		press("ingame_gui open_fb_link");
		press("ingame_gui remove_ads");
		Assert.Contains("url: " + links.more_games_link1, output);
		Assert.Contains("url: " + links.fb_link, output);
		Assert.Contains("ads: remove ads not bought, the ads stay", output);

		press("ingame_gui next_button_pressed");
		Assert.Equal(2, GameManager.level_no);
		Assert.True(shown("level_selection_panel"));
		// Restart and start_play both reload the game scene. Output is cleared so that each load
		// is seen on its own.
		foreach (string button in new[] { "restart_btn_pressed", "start_play" })
		{
			load_level(1);
			clear();
			press("ingame_gui " + button);
			Assert.Contains("scene: game", output);
		}
		press("ingame_gui home_btn_pressed");
		Assert.Contains("scene: main_menu", output);
		Assert.True(shown("main_menu_panel"));
	}

	[Fact]
	public void Check_for_rockets_keeps_the_smaller_of_the_rockets_left_and_the_saved_ones()
	{
		// check_for_rockets saves the smaller of the rockets left and the saved ones: 7 against 5
		// keeps 5, then 3 against 5 gives 3.
		PlayerPrefs.SetInt("saved_missiles", 5);
		load_level(1);
		gui.rocket_remaining = 7;
		press("ingame_gui check_for_rockets");
		Assert.Equal(5, PlayerPrefs.GetInt("saved_missiles"));
		gui.rocket_remaining = 3;
		press("ingame_gui check_for_rockets");
		Assert.Equal(3, PlayerPrefs.GetInt("saved_missiles"));
	}
}
