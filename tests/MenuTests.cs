/*
 * Drives the menu scene. Each test clears preferences with Fresh, seeds the keys it needs, loads
 * scene 0 through Menu, then sends button names to Program.Run or calls MenuManager directly.
 * Results are read from Program.Screen's list of shown objects, from MenuManager's fields and from
 * stored keys such as Coins, SelectGun, GunN, SOUND and levelN, while Logged counts ad and link
 * lines since the last Fresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// Found by name on every access, so each test reads the manager of the scene it just loaded.
    /// </summary>
    static MenuManager Manager => Find<MenuManager>("MenuManager");

    [Fact]
    public void M1_menu_start_shows_stored_coins_locks_level_screen_and_sound()
    {
        Fresh();
        // level1 = 1 and level9 = 9 hide Lock 2 and Lock 10, leaving Locks 3 to 9; Next = true
        // opens levelScreen first and is reset to false; SOUND = 0 pauses audio and shows the off
        // icon.
        PlayerPrefs.SetInt("Coins", 250);
        PlayerPrefs.SetInt("level1", 1);
        PlayerPrefs.SetInt("level9", 9);
        PlayerPrefs.SetString("Next", "true");
        PlayerPrefs.SetInt("SOUND", 0);
        Menu();
        Assert.Equal("scene 0: levelScreen Lock 3 Lock 4 Lock 5 Lock 6 Lock 7 Lock 8 Lock 9 CoinsText \"250\"", Program.Screen());
        Assert.Equal("false", PlayerPrefs.GetString("Next"));
        Assert.True(AudioListener.pause);
        Assert.True(Manager.Setting.transform.Find("off").gameObject.activeSelf);
        Assert.False(Manager.Setting.transform.Find("SoundOn").gameObject.activeSelf);
    }

    [Fact]
    public void Lock_key_below_its_level_keeps_the_lock()
    {
        Fresh();
        // A key holding less than its own number unlocks nothing: with level2 = 1 and level5 = 4,
        // LockBtn[1] and LockBtn[4] stay shown.
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetInt("level5", 4);
        Menu();
        Assert.True(Manager.LockBtn[1].activeSelf);
        Assert.True(Manager.LockBtn[4].activeSelf);
    }

    [Fact]
    public void M2_sound_toggle_flips_the_stored_sound_from_its_default_of_on()
    {
        Fresh();
        // With no SOUND key sound counts as on; each click writes the flipped value (0, then 1),
        // pauses or resumes audio and swaps the on and off icons.
        Menu();
        var sound = Manager.Setting.transform;
        Assert.False(AudioListener.pause);
        Assert.True(sound.Find("SoundOn").gameObject.activeSelf);
        Run("SoundButtonClick");
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
        Assert.True(AudioListener.pause);
        Assert.True(sound.Find("off").gameObject.activeSelf);
        Assert.False(sound.Find("SoundOn").gameObject.activeSelf);
        Run("SoundButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
        Assert.False(AudioListener.pause);
        Assert.True(sound.Find("SoundOn").gameObject.activeSelf);
        Assert.False(sound.Find("off").gameObject.activeSelf);
    }

    [Fact]
    public void M3_menu_buttons_show_and_hide_their_panels()
    {
        Fresh();
        Menu();
        // Play opens player selection on weapon 1 and selection group 1; Nextbtn and Previousbtn
        // step the group, and PlayerPlay moves on to levelScreen with Locks 2 to 10 shown on an
        // empty save.
        Run("Play");
        Assert.Equal("scene 0: PlayerSelection Weapon 1 PlayGame SelectionGroup 1 Environment CoinsText \"0\"", Program.Screen());
        Run("Nextbtn");
        Assert.Equal("scene 0: PlayerSelection Weapon 1 PlayGame SelectionGroup 2 Environment CoinsText \"0\"", Program.Screen());
        Run("Previousbtn", "PlayerPlay");
        Assert.Equal("scene 0: levelScreen Lock 2 Lock 3 Lock 4 Lock 5 Lock 6 Lock 7 Lock 8 Lock 9 Lock 10 CoinsText \"0\"", Program.Screen());
        // BackButton logs the back ad and returns to selection with no SelectionGroup listed;
        // Playerback and SettingBackButton return to MenuButtons, and SettingButton logs the
        // settings ad.
        Run("BackButton");
        Assert.Equal(1, Logged("Ad shown: back"));
        Assert.Equal("scene 0: PlayerSelection Weapon 1 PlayGame Environment CoinsText \"0\"", Program.Screen());
        Run("Playerback");
        Assert.Equal("scene 0: MenuButtons CoinsText \"0\"", Program.Screen());
        Run("SettingButton");
        Assert.Equal(1, Logged("Ad shown: settings"));
        Assert.Equal("scene 0: Setting SoundOn 1 CoinsText \"0\"", Program.Screen());
        Run("SettingBackButton");
        Assert.Equal("scene 0: MenuButtons CoinsText \"0\"", Program.Screen());
    }

    [Fact]
    public void M4_browsing_shows_one_weapon_with_its_price_and_one_ad_a_visit()
    {
        Fresh();
        Menu();
        // Unbought weapon 2 shows Price 1 and BuyBtn 1 and stores SelectGun 1; weapon 3 then shows
        // the second price and buy button.
        Run("Play", "nextaction");
        Assert.Equal("scene 0: PlayerSelection Weapon 2 Price 1 BuyBtn 1 SelectionGroup 1 Environment CoinsText \"0\"", Program.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("SelectGun"));
        Run("nextaction");
        Assert.Equal("scene 0: PlayerSelection Weapon 3 Price 2 BuyBtn 2 SelectionGroup 1 Environment CoinsText \"0\"", Program.Screen());
        // Going back to weapon 1 stores SelectGun 0, read with a default of -1 to prove the key
        // was written.
        Run("prevAction", "prevAction");
        Assert.Equal("scene 0: PlayerSelection Weapon 1 PlayGame SelectionGroup 1 Environment CoinsText \"0\"", Program.Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("SelectGun", -1));
        // Only the first step of a visit logs the settings ad; leaving and re-entering with Play
        // lets the next step log a second one.
        Assert.Equal(1, Logged("Ad shown: settings"));
        Run("Playerback", "Play", "nextaction");
        Assert.Equal(2, Logged("Ad shown: settings"));
    }

    [Fact]
    public void Browsing_stops_at_either_end()
    {
        Fresh();
        Menu();
        // prevAction on weapon 1 writes nothing and logs no ad; three nextactions stop at the last
        // weapon, index 2.
        Run("Play", "prevAction");
        Assert.Equal(-1, PlayerPrefs.GetInt("SelectGun", -1));
        Assert.Equal(0, Logged("Ad shown"));
        Run("nextaction", "nextaction", "nextaction");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectGun"));
        Assert.True(Manager.arrObjs[2].activeSelf);
    }

    [Fact]
    public void M5_buying_takes_each_weapons_price_and_marks_it_owned()
    {
        Fresh();
        // Weapon 2 costs 1000 (3500 to 2500) and weapon 3 costs 2000 (2500 to 500); each purchase
        // stores its own mark and swaps the price for PlayGame.
        PlayerPrefs.SetInt("Coins", 3500);
        Menu();
        Run("Play", "nextaction", "Buyitem");
        Assert.Equal(2500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("two", PlayerPrefs.GetString("Gun2"));
        Assert.Equal("scene 0: PlayerSelection Weapon 2 PlayGame SelectionGroup 1 Environment CoinsText \"2500\"", Program.Screen());
        // Stepping away and back keeps PlayGame for the bought weapon.
        Run("nextaction", "prevAction");
        Assert.Equal("scene 0: PlayerSelection Weapon 2 PlayGame SelectionGroup 1 Environment CoinsText \"2500\"", Program.Screen());
        Run("nextaction", "Buyitem");
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("three", PlayerPrefs.GetString("Gun3"));
        Assert.Equal("scene 0: PlayerSelection Weapon 3 PlayGame SelectionGroup 1 Environment CoinsText \"500\"", Program.Screen());
        // A preset Gun3 mark counts as owned even with 0 coins.
        Fresh();
        PlayerPrefs.SetString("Gun3", "three");
        Menu();
        Run("Play", "nextaction", "nextaction");
        Assert.Equal("scene 0: PlayerSelection Weapon 3 PlayGame SelectionGroup 1 Environment CoinsText \"0\"", Program.Screen());
    }

    [Fact]
    public void Too_few_coins_buy_nothing()
    {
        Fresh();
        // 999 is one short of weapon 2's 1000 and 1999 one short of weapon 3's 2000, so nothing is
        // bought, coins stay, BuyBtn stays shown and PlayGame stays hidden.
        PlayerPrefs.SetInt("Coins", 999);
        Menu();
        Run("Play", "nextaction", "Buyitem");
        Assert.Equal("", PlayerPrefs.GetString("Gun2"));
        Assert.True(Manager.BuyBtn[0].activeSelf);
        Assert.False(Manager.PlayGame.activeSelf);
        PlayerPrefs.SetInt("Coins", 1999);
        Run("nextaction", "Buyitem");
        Assert.Equal(1999, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("", PlayerPrefs.GetString("Gun3"));
        Assert.True(Manager.BuyBtn[1].activeSelf);
        Assert.False(Manager.PlayGame.activeSelf);
    }

    [Fact]
    public void M6_level_buttons_load_the_level_scene_with_their_level()
    {
        for (int level = 1; level <= 10; level++)
        {
            Fresh();
            Menu();
            // LevelsButton shows Loading at once; only after one Engine.Frame is Level stored,
            // scene 1 loaded and the Level N object present.
            Manager.LevelsButton(level);
            Assert.True(Manager.Loading.activeSelf);
            Engine.Frame();
            Assert.Equal(level, PlayerPrefs.GetInt("Level"));
            Assert.Equal(1, Application.loadedLevel);
            Assert.NotNull(Find("Level " + level));
        }
        Fresh();
        Menu();
        // 0 and 11, outside 1 to 10, neither load a scene nor show Loading.
        Run("LevelsButton 0", "LevelsButton 11");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Manager.Loading.activeSelf);
    }

    [Fact]
    public void M7_links_open_five_addresses()
    {
        Fresh();
        Menu();
        // Indexes 0 and 6 open nothing, while 1 to 5 each open one https address, counted through
        // the OpenURL log line.
        Run("OpenLink 0", "OpenLink 6");
        Assert.Equal(0, Logged("OpenURL: https://"));
        Run("OpenLink 1", "OpenLink 2", "OpenLink 3", "OpenLink 4", "OpenLink 5");
        Assert.Equal(5, Logged("OpenURL: https://"));
        Assert.Equal(1, Logged("OpenURL: https://social.example/examplestudio_news"));
    }

    [Fact]
    public void M8_escape_quits()
    {
        Fresh();
        Menu();
        bool quit = false;
        // Application.quitting is a static event, so the handler is removed before asserting to
        // keep it from firing in later tests.
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Run("key Escape");
        Application.quitting -= quitting;
        Assert.True(quit);
    }
}
