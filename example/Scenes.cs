// Builds the game's two scenes as Unity's scene files would: the objects that the scripts look up
// or are handed, with their fields set as the inspector would. There is no art: a panel or a
// button is a plain GameObject.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scene 0 gets the menu and any other index gets the level scene. Engine.Load calls this with
    /// building set, so no Awake or OnEnable runs until the whole scene exists.
    /// </summary>
    public static void Build(int scene)
    {
        if (scene == 0)
        {
            Menu();
        }
        else
        {
            Level();
        }
    }

    static void Menu()
    {
        // Program.Screen finds this object by name and prints only the active objects beneath it.
        var canvas = new GameObject("Canvas").transform;
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.MenuButtons = Make("MenuButtons", canvas);
        menu.levelScreen = Make("levelScreen", canvas, false);
        // Range(2, 9) yields 2 through 10, so LockBtn[0] is "Lock 2" and LockBtn[8] is "Lock 10".
        menu.LockBtn = Enumerable.Range(2, 9).Select(level => Make("Lock " + level, menu.levelScreen.transform)).ToArray();
        menu.Loading = Make("Loading", canvas, false);
        menu.Setting = Make("Setting", canvas, false);
        // Only SoundOn starts active. While Setting shows, Program.Label prints each active image
        // as its fillAmount, which starts at 1.
        Make("SoundOn", menu.Setting.transform).AddComponent<Image>();
        Make("off", menu.Setting.transform, false).AddComponent<Image>();
        menu.PlayerSelection = Make("PlayerSelection", canvas, false);
        var selection = menu.PlayerSelection.transform;
        menu.arrObjs = new[] { Make("Weapon 1", selection), Make("Weapon 2", selection, false), Make("Weapon 3", selection, false) };
        menu.Price = new[] { Make("Price 1", selection, false), Make("Price 2", selection, false) };
        menu.BuyBtn = new[] { Make("BuyBtn 1", selection, false), Make("BuyBtn 2", selection, false) };
        menu.PlayGame = Make("PlayGame", selection);
        menu.SelectionGroup = new[] { Make("SelectionGroup 1", selection), Make("SelectionGroup 2", selection, false) };
        menu.Environment = Make("Environment", canvas, false);
        // Its text starts as null, which Program.Label prints as an empty pair of quotes.
        menu.CoinsText = Make("CoinsText", canvas).AddComponent<Text>();
        menu.SoundOff = new Sprite { name = "SoundOff" };
        menu.SoundOn = new Sprite { name = "SoundOn" };
        // Loading a scene removes every root object, so each scene builds its own AdsManager,
        // whose Awake runs once the build ends.
        Ads();
    }

    static void Level()
    {
        var canvas = new GameObject("Canvas").transform;
        var game = new GameObject("GameManager").AddComponent<GameManager>();
        game.TimerTxt = Make("TimerTxt", canvas).AddComponent<Text>();
        game.loading = Make("loading", canvas).AddComponent<Image>();
        var gamestate = Make("gamestate", canvas);
        var fireBtn = Make("fireBtn", canvas);
        fireBtn.AddComponent<Button>();
        var stick = Make("MobileStick", canvas);
        // One object fills all three slots, so MobileStick[1] and [2] are the same object as [0].
        game.MobileStick = new[] { stick, stick, stick };
        game.Complete = Make("Complete", canvas, false);
        game.PausePanel = Make("PausePanel", canvas, false);
        game.GameFail = Make("GameFail", canvas, false);
        game.Rewardedpanel = Make("Rewardedpanel", canvas, false);
        game.SorryTxt = Make("SorryTxt", canvas, false);
        // Range(1, 10) times 100 gives 100, 200 and so on up to 1000, so index 0 holds 100; the
        // field is private, so reflection sets it.
        typeof(GameManager).GetField("_coinsToAdd", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(game, Enumerable.Range(1, 10).Select(level => level * 100).ToArray());
        Ads();
        new GameObject("CONTROL-FREAK").AddComponent<TouchController>();

        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        // Disabled colliders are left out of the trigger check, so the Player touches others only
        // through its CharacterController, a 1 by 2 by 1 box.
        player.AddComponent<BoxCollider>().enabled = false;
        player.AddComponent<Animation>();
        player.AddComponent<DemoRpgCharaCS>();
        var attack = player.AddComponent<Attack>();
        attack.gamestate = gamestate;
        attack.fireparticle = Make("fireparticle", null, false);
        attack.fireBtn = fireBtn;
        // The flames reach from behind the Player to 2.5 in front of it.
        var fire = Make("Fire", null, true, new Vector3(0, 0, 1), "Fire").AddComponent<CapsuleCollider>();
        fire.radius = 1.5f;
        // Fire is a root object, not a child of the Player, so it stays put when the Player moves;
        // while disabled it triggers nothing.
        fire.enabled = false;
        Make("lookat object", null, true, new Vector3(0, 0, 2));
        Make("target", null, true, new Vector3(0, 0, 1), "target");
        var zone = Make("Elephant zone");
        zone.AddComponent<AnimalCollider>();
        // This 4-unit box spans -2 to 2 around the origin, so it already overlaps the Player's
        // box. On the first frame with time running, scripts on both objects get OnTriggerEnter.
        zone.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        Make("Floating coin", null, true, new Vector3(5, 1, 5)).AddComponent<Anim_Levitate>();

        // These are ten hidden roots, with levels[0] being "Level 1"; nothing inside one wakes
        // before a script activates it.
        game.levels = Enumerable.Range(1, 10).Select(number =>
        {
            var level = Make("Level " + number, null, false);
            var charge = Animal("Elephent", level.transform, new Vector3(0, 0, 20)).gameObject.AddComponent<AnimalsAttack>();
            charge.elephent = charge.GetComponent<Animation>();
            charge.enabled = false;
            Animal("Stag", level.transform, new Vector3(35, 0, 0));
            return level;
        }).ToArray();
    }

    /// <summary>
    /// Each animal gets its name as its tag, one Animation serving as both Elephent and leapord, a
    /// NavMeshAgent at its default speed, and a hidden "flames" child.
    /// </summary>
    static AnimalCounterAttack Animal(string name, Transform level, Vector3 position)
    {
        var animal = Make(name, level, true, position, name);
        var animation = animal.AddComponent<Animation>();
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<BoxCollider>();
        var counterAttack = animal.AddComponent<AnimalCounterAttack>();
        counterAttack.walkSpeed = 0.5f;
        counterAttack.walkAnim = new AnimationClip { name = "walk", length = 1 };
        counterAttack.attackAnims = new[] { new AnimationClip { name = "walk back", length = 1 }, new AnimationClip { name = "run", length = 0.8f } };
        counterAttack.Elephent = animation;
        counterAttack.leapord = animation;
        counterAttack.FireParticles = Make("flames", animal.transform, false);
        return counterAttack;
    }

    static void Ads()
    {
        var ads = new GameObject("AdsManager").AddComponent<AdsManager>();
        ads.gameId = "example-game";
        ads.placements = new[] { "back", "home", "settings", "pause", "levelEnd" };
    }

    /// <summary>
    /// Positions are world positions, so position holds whatever the parent. During a build,
    /// neither SetParent nor SetActive wakes a behaviour.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true, Vector3 position = default, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent);
        made.transform.position = position;
        made.SetActive(active);
        return made;
    }
}
