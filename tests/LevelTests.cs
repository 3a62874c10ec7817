/*
 * Drives the level scene through the Game helpers. Each test loads a level on fresh preferences,
 * feeds text commands and waits to Program.Run, then checks GameManager's panels, the timer text,
 * stored preferences, Program.Screen's list of shown objects and counts of logged lines. Logged
 * counts only lines written since the last Fresh, so tests calling Level inside a loop count per
 * level, while L3 calls Fresh once and sees totals grow.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Preference keys for the level-started flags, indexed by level minus one: level 3 sets
    /// Flags[2].
    /// </summary>
    static readonly string[] Flags = { "Ist", "Scnd", "Third", "Fourth", "Fifth", "Six", "Seven", "Eight", "Nine", "Ten" };

    /// <summary>
    /// Found by name on every access rather than kept, so it always reads the manager of the scene
    /// loaded last.
    /// </summary>
    static GameManager Manager => Find<GameManager>("GameManager");

    /// <summary>
    /// Destroys the objects named Stag and Elephent; Win_waits_for_each_of_the_four_target_tags
    /// shows this leads to a win only when no other object carries one of the target tags.
    /// </summary>
    static void KillAnimals()
    {
        Object.Destroy(Find("Stag"));
        Object.Destroy(Find("Elephent"));
    }

    [Fact]
    public void L1_level_start_shows_its_level_sets_its_flag_and_reports_it()
    {
        for (int level = 1; level <= 10; level++)
        {
            Level(level);
            // Range(0, 10).Where lists the indices of active level objects, so matching a one-item
            // array proves only levels[level - 1] is shown; for level 4 the expected list is { 3
            // }.
            Assert.Equal(new[] { level - 1 }, Enumerable.Range(0, 10).Where(i => Manager.levels[i].activeSelf));
            Assert.Equal("true", PlayerPrefs.GetString(Flags[level - 1]));
            // Level calls Fresh, which swaps in a new log, so each pass counts only its own start
            // line and a count of 1 means it was reported once.
            Assert.Equal(1, Logged("Analytics: Level Started Level Number - " + level));
        }
    }

    [Fact]
    public void L2_timer_counts_down_from_two_minutes()
    {
        Level(1);
        // Two minutes read 01 : 59 at the start, one second under the full count, and sixty
        // seconds later 00 : 59.
        Assert.Equal("01 : 59 ", Manager.TimerTxt.text);
        Run("wait 60");
        Assert.Equal("00 : 59 ", Manager.TimerTxt.text);
    }

    [Fact]
    public void L3_each_win_pays_its_levels_coins_once_a_second_after_the_last_animal()
    {
        // Fresh runs once here, so Coins and the log carry across all ten levels: the levelEnd ad
        // count equals the level number, and Coins reaches 100 + 200 + … + 1000 = 5500 after level
        // 10.
        Fresh();
        int coins = 0;
        for (int level = 1; level <= 10; level++)
        {
            PlayerPrefs.SetInt("Level", level);
            Program.Load(1);
            KillAnimals();
            // 0.04 seconds after the kills the end ad has been shown but Complete is still hidden;
            // one more second brings the payment, the panel and hidden controls.
            Run("wait 0.04");
            Assert.Equal(level, Logged("Ad shown: levelEnd"));
            Assert.False(Manager.Complete.activeSelf);
            Run("wait 1");
            coins += 100 * level;
            Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
            Assert.True(Manager.Complete.activeSelf);
            Assert.False(Manager.MobileStick[0].activeSelf);
            Assert.Equal(1, Logged("Analytics: Level Completed Level Number - " + level));
            // Five more seconds with no change in Coins shows each win pays once.
            Run("wait 5");
            Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
        }
        // A level left unfinished is not paid when the next one is won.
        Level(1);
        // Level(1) has wiped Coins, so the expected 200 is level 2's pay alone; level 1's 100
        // never arrives.
        Run("PauseBtn", "Home", "LevelsButton 2");
        KillAnimals();
        Run("wait 1.1");
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Win_waits_for_each_of_the_four_target_tags()
    {
        foreach (var tag in new[] { "Stag", "Sheep", "Enemy", "Elephent" })
        {
            Level(1);
            KillAnimals();
            // A bare object carrying just one target tag holds Complete back for three seconds,
            // and the win follows within 1.1 seconds of destroying it, so each tag is checked on
            // its own.
            var left = new GameObject("left over") { tag = tag };
            Run("wait 3");
            Assert.False(Manager.Complete.activeSelf);
            Object.Destroy(left);
            Run("wait 1.1");
            Assert.True(Manager.Complete.activeSelf);
        }
    }

    [Fact]
    public void L4_time_out_offers_the_reward_then_fails_once_the_bar_is_exactly_full()
    {
        Level(1);
        Run("wait 120");
        // Right at the two-minute mark Screen lists the reward panel and a loading bar at 0.001
        // with no MobileStick, and audio is paused.
        Assert.Equal("scene 1: TimerTxt \"-01 : 59 \" loading 0.001 gamestate fireBtn Rewardedpanel", Program.Screen());
        Assert.True(AudioListener.pause);
        Run("wait 10");
        // Ten seconds in the bar is about half full, so it fills over roughly twenty seconds;
        // GameFail appears only once the fill reaches 1.
        Assert.InRange(Manager.loading.fillAmount, 0.49f, 0.51f);
        Assert.False(Manager.GameFail.activeSelf);
        Run("wait 10");
        Assert.Equal(1f, Manager.loading.fillAmount);
        Assert.False(Manager.Rewardedpanel.activeSelf);
        Assert.True(Manager.GameFail.activeSelf);
        // Ten more seconds add no second failure report or GameFail line.
        Run("wait 10");
        Assert.Equal(1, Logged("Analytics: Level Failed Level Number - 1"));
        Assert.Equal(1, Logged("GameFail"));
    }

    [Fact]
    public void Time_out_freezes_time_on_levels_2_to_4_and_7_to_10_only()
    {
        for (int level = 1; level <= 10; level++)
        {
            Level(level);
            Run("wait 120");
            Assert.True(Manager.Rewardedpanel.activeSelf);
            // While the reward is offered, levels 1, 5 and 6 keep timeScale at 1 and every other
            // level sets it to 0; in both cases the bar still fills within 20 seconds.
            Assert.Equal(level is 1 or 5 or 6 ? 1 : 0, Time.timeScale);
            Run("wait 20");
            Assert.True(Manager.GameFail.activeSelf);
            Assert.Equal(1, Logged("Analytics: Level Failed Level Number - " + level));
        }
    }

    [Fact]
    public void L5_rewarded_video_gives_50_seconds_and_a_later_time_out_offers_it_again()
    {
        Level(2);
        Run("wait 120", "wait 5", "RewardedVideoAd");
        Assert.Equal(1, Logged("Ad shown: rewardedVideo"));
        // 00 : 49 has the same one-second offset as 01 : 59 for 120 seconds, so the video leaves
        // 50 seconds; the bar resets to 0, the controls return and audio resumes.
        Assert.Equal("scene 1: TimerTxt \"00 : 49 \" loading 0 gamestate fireBtn MobileStick", Program.Screen());
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        // When those 50 seconds run out the reward is offered again and level 2 freezes time once
        // more.
        Run("wait 50");
        Assert.True(Manager.Rewardedpanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Manager.MobileStick[0].activeSelf);
    }

    [Fact]
    public void L6_pause_freezes_the_level_and_resume_restores_it()
    {
        Level(1);
        // Five paused seconds leave the timer at 01 : 59, showing the countdown stops; one second
        // after resuming it reads 01 : 58.
        Run("PauseBtn", "wait 5");
        Assert.Equal("scene 1: TimerTxt \"01 : 59 \" loading 0 gamestate fireBtn PausePanel", Program.Screen());
        Assert.Equal(1, Logged("Ad shown: pause"));
        Assert.True(AudioListener.pause);
        Run("ResumeBtn", "wait 1");
        Assert.Equal("scene 1: TimerTxt \"01 : 58 \" loading 0 gamestate fireBtn MobileStick", Program.Screen());
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void L7_restart_reloads_the_level_and_home_goes_to_the_menu()
    {
        Level(3);
        // Ten seconds in, Restart puts the timer back to 01 : 59 and keeps level 3 (levels[2])
        // active.
        Run("wait 10", "PauseBtn", "Restart");
        Assert.False(AudioListener.pause);
        Assert.Equal("scene 1: TimerTxt \"01 : 59 \" loading 0 gamestate fireBtn MobileStick", Program.Screen());
        Assert.True(Manager.levels[2].activeSelf);
        // Home logs its own ad, unpauses audio and lands on the menu's MenuButtons with 0 coins
        // shown.
        Run("PauseBtn", "Home");
        Assert.Equal(1, Logged("Ad shown: home"));
        Assert.False(AudioListener.pause);
        Assert.Equal("scene 0: MenuButtons CoinsText \"0\"", Program.Screen());
    }

    [Fact]
    public void L8_finished_level_opens_the_menu_on_the_level_screen_with_the_next_level_unlocked()
    {
        // Both end-of-level buttons store levelN = N, set Next to false and open the menu straight
        // on levelScreen.
        foreach (var button in new[] { "HomeComplete", "NextButton" })
        {
            for (int level = 1; level <= 10; level++)
            {
                Level(level);
                Run(button);
                Assert.Equal(level, PlayerPrefs.GetInt("level" + level));
                Assert.Equal("false", PlayerPrefs.GetString("Next"));
                Assert.StartsWith("scene 0: levelScreen", Program.Screen());
                // For level 10 there is no Lock 11, so that pass checks only the stored key and
                // the screen.
                Assert.DoesNotContain("Lock " + (level + 1) + " ", Program.Screen());
            }
        }
    }

    [Fact]
    public void L9_melee_swing_locks_the_controls_for_1_3_seconds()
    {
        Level(1);
        var player = Find("Player");
        Run("FireButton");
        // GameObject.Find skips inactive objects, so a null gamestate means that panel is hidden
        // during the swing.
        Assert.Null(Find("gamestate"));
        Assert.False(player.GetComponent<DemoRpgCharaCS>().enabled);
        Assert.False(Find<TouchController>("CONTROL-FREAK").enabled);
        Assert.True(player.GetComponent<Animation>().IsPlaying("attack 1"));
        // The box collider is on only while the swing lasts; 1.3 seconds later every lock is
        // lifted and the collider is off again.
        Assert.True(player.GetComponent<BoxCollider>().enabled);
        Run("wait 1.3");
        Assert.NotNull(Find("gamestate"));
        Assert.True(player.GetComponent<DemoRpgCharaCS>().enabled);
        Assert.True(Find<TouchController>("CONTROL-FREAK").enabled);
        Assert.False(player.GetComponent<Animation>().IsPlaying("attack 1"));
        Assert.False(player.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void L10_fire_breath_kills_the_animals_in_the_flames()
    {
        Level(1);
        var enemy = new GameObject("Enemy");
        var leopard = new GameObject("Leapord");
        Run("wait 30");
        // Thirty seconds in, both animals have AnimalCounterAttack enabled; the two extra objects
        // are removed before the breath.
        Assert.True(Find<AnimalCounterAttack>("Stag").enabled);
        Assert.True(Find<AnimalCounterAttack>("Elephent").enabled);
        Object.Destroy(enemy);
        Object.Destroy(leopard);
        var player = Find("Player");
        var fire = Find<CapsuleCollider>("Fire");
        var stag = Find("Stag");
        // The breath locks the fire button and controls at once, but the Fire capsule stays off
        // until 0.6 seconds.
        Run("FireButton3");
        Assert.False(Find<Button>("fireBtn").interactable);
        Assert.False(Find<TouchController>("CONTROL-FREAK").enabled);
        Assert.False(player.GetComponent<DemoRpgCharaCS>().enabled);
        Assert.True(player.GetComponent<Animation>().IsPlaying("attack 2"));
        Assert.False(fire.enabled);
        Run("wait 0.6");
        Assert.True(fire.enabled);
        Assert.NotNull(Find("fireparticle"));
        // The stag caught in the flames plays death, shows its flames child and loses its agent,
        // collider and counter-attack; the elephant's counter-attack is off as well.
        Assert.True(stag.GetComponent<Animation>().IsPlaying("death"));
        Assert.True(stag.transform.Find("flames").gameObject.activeSelf);
        Assert.False(stag.GetComponent<NavMeshAgent>().enabled);
        Assert.False(stag.GetComponent<BoxCollider>().enabled);
        Assert.False(stag.GetComponent<AnimalCounterAttack>().enabled);
        Assert.False(Find("Elephent").GetComponent<AnimalCounterAttack>().enabled);
        // At 0.6 + 1.5 = 2.1 seconds the capsule and particle are gone and the controls return; at
        // 4.6 seconds both animal objects are destroyed.
        Run("wait 1.5");
        Assert.False(fire.enabled);
        Assert.Null(Find("fireparticle"));
        Assert.True(Find<Button>("fireBtn").interactable);
        Assert.True(Find<TouchController>("CONTROL-FREAK").enabled);
        Assert.True(player.GetComponent<DemoRpgCharaCS>().enabled);
        Run("wait 2.5");
        Assert.Null(Find("Stag"));
        Assert.Null(Find("Elephent"));
    }

    [Fact]
    public void L11_animal_walks_in_chases_the_player_close_by_and_walks_back_far_off()
    {
        Level(1);
        var stag = Find<AnimalCounterAttack>("Stag");
        var player = Find("Player").transform;
        var lookAt = Find("lookat object").transform.position;
        // The stag starts walking at speed 0.5 towards the lookat object.
        Assert.Equal(0.5f, stag.agent.speed);
        Assert.Equal(lookAt, stag.agent.destination);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("walk"));
        // At 24 units along z the stag runs at 1.5 towards the player; at 32 it walks back at 0.5,
        // so the chase range lies between those distances.
        player.position = stag.transform.position + new Vector3(0, 0, 24);
        Run("wait 0.02");
        Assert.Equal(1.5f, stag.agent.speed);
        Assert.Equal(player.position, stag.agent.destination);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("run"));
        player.position = stag.transform.position + new Vector3(0, 0, 32);
        Run("wait 0.02");
        Assert.Equal(0.5f, stag.agent.speed);
        Assert.Equal(lookAt, stag.agent.destination);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("walk back"));
    }

    [Fact]
    public void L12_player_in_the_zone_sends_the_elephant_charging_at_the_target()
    {
        Level(1);
        var elephant = Find("Elephent");
        Assert.True(elephant.GetComponent<AnimalsAttack>().enabled);
        Run("wait 1");
        // One second after the start the elephant is in its tusk attack and has moved to z between
        // 13.5 and 14.5.
        Assert.True(elephant.GetComponent<Animation>().IsPlaying("ambleTuskAttack"));
        Assert.InRange(elephant.transform.position.z, 13.5f, 14.5f);
    }

    [Fact]
    public void L13_levitating_object_bobs_up_and_down_for_ever()
    {
        Level(1);
        var floating = Find("Floating coin").transform;
        // iTween.Update turns elapsed / time % 2 into a 0..1..0 leg and eases y by (1 − cos πt) /
        // 2, so whole-second readings land on the ends of the swing; the expected heights
        // alternate 1.5 and 1, and the 0.01 band covers the frame step.
        foreach (var height in new[] { 1.5f, 1f, 1.5f, 1f })
        {
            Run("wait 1");
            Assert.InRange(floating.position.y, height - 0.01f, height + 0.01f);
        }
    }
}
