/*
 * Drives the main menu scene through Play's helpers: load a scene, press a named handler with its
 * arguments, then check which objects are active, what PlayerPrefs holds and what the game
 * printed. Each test starts from cleared settings, so the first load acts as a first launch and
 * seeds the defaults. Later parts of a test reload without clearing to act as a later launch. Ads,
 * sounds, links and quitting are checked only as printed lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void First_launch_seeds_the_settings_and_asks_the_language_later_ones_show_the_menu()
	{
		load("main_menu");
		Assert.True(shown("languages_panel"));
		Assert.False(shown("main_menu_panel"));
		Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("yes_no_rate_us"));
		Assert.Equal(1, PlayerPrefs.GetInt("Playing_first_time"));
		// The two runs add up to 1.0, so the banner must appear after 0.96 of run time and by 1.0.
		Host.run(0.96f);
		Assert.DoesNotContain("ads: banner shown", output);
		Host.run(0.04f);
		Assert.Contains("ads: banner shown", output);
		Assert.True(shown("native_banner"));

		// Settings are not cleared before this reload, so the values seeded above remain and this
		// load counts as a later launch.
		PlayerPrefs.SetString("which_country", "Pakistan");
		load("main_menu");
		Host.run(0.1f);
		Assert.False(shown("languages_panel"));
		Assert.True(shown("main_menu_panel"));
		Assert.False(shown("native_banner"));
	}

	[Fact]
	public void The_chosen_language_is_saved_shown_and_kept_and_can_be_chosen_again()
	{
		load("main_menu");
		press("main_menu language_selection_panel 1");
		Assert.Equal(1, PlayerPrefs.GetInt("language_selected"));
		Assert.False(shown("languages_panel"));
		Assert.True(shown("main_menu_panel"));
		// Language 1 is expected to put the Spanish "Jugar" on the title.
		Assert.Equal("Jugar", text("title"));

		language_changer.language_number = 0;	//as after a new start
		load("main_menu");
		// The title stays Spanish even after the static number is reset, so it has to come from
		// the saved language_selected.
		Assert.Equal("Jugar", text("title"));
		press("main_menu language_change");
		Assert.True(shown("languages_panel"));
		Assert.False(shown("main_menu_panel"));
	}

	[Fact]
	public void Play_opens_the_missions_a_mission_its_levels_and_back_returns()
	{
		load("main_menu");
		press("main_menu play_btn_presssed");
		Assert.True(shown("mission_selection_panel"));
		Assert.False(shown("main_menu_panel"));
		Assert.False(shown("anim"));
		press("main_menu mission_btn_pressed 0");
		Assert.True(shown("level_selection_panel"));
		// On a fresh start levels_unlocked is seeded to 1, so only the first level button is open.
		Assert.True(shown("unlocked_1"));
		Assert.False(shown("locked_1"));
		Assert.True(shown("locked_2"));
		press("main_menu back_of_level_selection_pressed");
		Assert.False(shown("level_selection_panel"));
		Assert.True(shown("mission_selection_panel"));
		press("main_menu back_of_mission_pressed");
		Assert.True(shown("main_menu_panel"));
		Assert.True(shown("close_btn"));
	}

	[Fact]
	public void Level_buttons_open_up_to_the_newest_unlock_in_its_mission_all_before_it_none_after()
	{
		PlayerPrefs.SetInt("levels_unlocked", 35);
		load("main_menu");
		// Each pair is a mission and how many of its 30 levels should be open: 35 unlocked fills
		// mission 0 with 30, leaves 5 for mission 1 and none for mission 2.
		foreach (int[] mission_open in new[] { new[] { 0, 30 }, new[] { 1, 5 }, new[] { 2, 0 } })
		{
			press("main_menu mission_btn_pressed " + mission_open[0]);
			for (int i = 1; i <= 30; i++)
			{
				Assert.Equal(i <= mission_open[1], shown("unlocked_" + i));
				Assert.Equal(i > mission_open[1], shown("locked_" + i));
			}
			press("main_menu back_of_level_selection_pressed");
		}
		// Checked after all three missions have been visited.
		Animator[] animators = find("level_selection_panel").GetComponent<level_selection_locking>().unlock_animators;
		Assert.Equal(new[] { 5 }, Enumerable.Range(0, animators.Length).Where(i => animators[i].enabled));
	}

	[Fact]
	public void A_level_button_sets_the_level_of_its_mission_and_the_game_loads()
	{
		load("main_menu");
		press("main_menu mission_btn_pressed 2");
		press("main_menu level_btn_pressed 5");
		// Mission 2, level 5 gives 2 * 30 + 5 = 65.
		Assert.Equal(65, GameManager.level_no);
		Assert.True(shown("Weapon_Selection"));
		Assert.False(shown("level_selection_panel"));
		press("loading_obj start_loading game");
		Assert.Contains("scene: game", output);
		Assert.NotNull(find("ingame_gui"));
	}

	[Fact]
	public void Music_and_sound_switched_off_are_saved_applied_and_kept()
	{
		load("main_menu");
		press("main_menu setting_btn_pressed");
		Assert.True(shown("setting_menu_panel"));
		press("main_menu music_clicked music_btn");
		press("main_menu sound_clicked sound_btn");
		// After one click each, both are stored as "yes" while the music is muted, so "yes" marks
		// a switched-off setting.
		Assert.Equal("yes", PlayerPrefs.GetString("Music"));
		Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
		Assert.True(find("camera").GetComponent<GameManager1>().music_source.mute);
		Assert.Equal("sound_off", find("sound_btn").GetComponent<Image>().sprite.name);
		// Clearing first means the checks below see only what the back press prints: no click,
		// since sound is off, and no ad.
		clear();
		press("main_menu back_of_setting_pressed");
		Assert.True(shown("main_menu_panel"));
		Assert.False(shown("setting_menu_panel"));
		Assert.DoesNotContain("sound: click", output);
		Assert.DoesNotContain("ads:", output);

		// With Playing_first_time at 0, opening settings on this load is expected to show an
		// interstitial.
		PlayerPrefs.SetInt("Playing_first_time", 0);
		load("main_menu");
		Assert.True(find("camera").GetComponent<GameManager1>().music_source.mute);
		Assert.Equal("music_off", find("music_btn").GetComponent<Image>().sprite.name);
		press("main_menu setting_btn_pressed");
		Assert.Contains("ads: interstitial shown", output);
		press("main_menu sound_clicked sound_btn");
		// A second click turns sound back on, so the back press must now play the click.
		Assert.Equal("no", PlayerPrefs.GetString("Sound"));
		clear();
		press("main_menu back_of_setting_pressed");
		Assert.Contains("sound: click", output);
	}

	[Fact]
	public void Exit_asks_for_a_rating_and_the_answers_rate_or_quit()
	{
		load("main_menu");
		press("main_menu exit");
		Assert.True(shown("rate_us_panel"));
		press("main_menu rate_us_btn_pressed");
		press("main_menu more_game_pressed");
		press("main_menu privacy");
		Assert.Contains("url: " + links.rate_us_link, output);
		Assert.Contains("url: " + links.more_games_link1, output);
		Assert.Contains("url: " + links.privacy_link, output);

		// A stored -1 makes exit_rate ask first.
		PlayerPrefs.SetInt("yes_no_rate_us", -1);
		load("main_menu");
		press("main_menu exit_rate");
		Assert.True(shown("want_to_rate"));
		press("main_menu yes_or_no 1");
		Assert.False(shown("want_to_rate"));
		Assert.True(shown("rate_us_panel"));
		Assert.Equal(1, PlayerPrefs.GetInt("yes_no_rate_us"));
		press("main_menu yes_or_no 0");
		Assert.Equal(0, PlayerPrefs.GetInt("yes_no_rate_us"));
		Assert.Contains("quit", output);

		clear();
		PlayerPrefs.SetInt("yes_no_rate_us", -1);
		// With no reload in between, the stored -1 no longer brings the question back, and
		// exit_rate quits straight away.
		press("main_menu exit_rate");
		Assert.False(shown("want_to_rate"));
		Assert.Contains("quit", output);
	}

	[Fact]
	public void Store_opens_once_extras_share_and_removing_ads_is_refused_by_billing()
	{
		load("main_menu");
		press("main_menu store_open");
		Assert.True(shown("store_panel"));
		Assert.False(shown("close_btn"));
		// Swapping the panels by hand sets up the state in which store_open must leave the store
		// closed.
		find("store_panel").SetActive(false);
		find("store_penel_play").SetActive(true);
		press("main_menu store_open");
		Assert.False(shown("store_panel"));
		press("main_menu nec_open");
		Assert.True(shown("nec_panel"));
		press("main_menu share_game");
		Assert.Contains("url: https://example.com/share?url=", output);
		press("main_menu remove_adds");
		Assert.Contains("ads: remove ads not bought, the ads stay", output);
	}
}
