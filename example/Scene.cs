/*
 * Builds the whole game scene in code. It clears PlayerLoop, makes an inactive Prefabs root for
 * templates and an active Canvas for the interface, creates each game script, wires the script's
 * public fields to new objects, buttons and other scripts, and calls PlayerLoop.Load last. Obj,
 * Prefab, Add, Btn, Sound and Loop make and parent the pieces. Fill gives each public field that
 * is still null a placeholder of its type, so a field set by hand must be set before Fill runs on
 * that script. BuyButtons wires the shop rows by field name through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the editor's scene would hold it. Art and sound are blank
/// placeholders with a name; Fill gives every public field still empty a blank of its type.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The same array goes to DPSManager and Spawner below, and each label also names a cannon
    /// template, so "minigun1" becomes the prefab Minigun1.
    /// </summary>
    public static readonly string[] CannonsLabels = { "minigun1", "minigun2", "mortair1", "mortair2" };
    /// <summary>
    /// The index into this array is shared with HelperLevels, the helpers array and the ten helper
    /// rows, so all four must keep the same length and order.
    /// </summary>
    public static readonly string[] HelpersLabels = { "rody", "hugh", "jack", "ronnie", "ocean", "billy", "hawk", "matilda", "joe", "corsair" };
    /// <summary>
    /// Row i of the Helpers page needs HelperLevels[i]. For example, "hugh" at index 1 needs level
    /// 5.
    /// </summary>
    static readonly int[] HelperLevels = { 1, 5, 10, 20, 35, 50, 75, 100, 150, 200 };

    /// <summary>
    /// Every Prefab call parents its object here, so Build sets this root before the first Prefab
    /// call. The root itself is made inactive.
    /// </summary>
    static Transform prefabs;

    /// <summary>Builds the scene on the save at PlayerPrefs.Path and loads it (Awake, OnEnable).</summary>
    public static void Build()
    {
        PlayerLoop.Clear();
        prefabs = Obj("Prefabs", null, false).transform;
        Transform canvas = Obj("Canvas", null).transform;

        // Prefabs
        GameObject coin = Prefab("Coin");
        // The coin's script is given its own template as coinPrefab.
        Coin coinScript = coin.AddComponent<Coin>();
        coinScript.coinPrefab = coin;
        Sound(coin, "coin");
        coin.AddComponent<Rigidbody2D>();
        GameObject diamond = Prefab("Diamond");
        diamond.AddComponent<Diamond>();
        diamond.AddComponent<Rigidbody2D>();
        GameObject death = Prefab("Death");
        death.AddComponent<Death>();
        // The death template's animator has the rest state "death", a loop length of 0.5 and the
        // event name Disappear. The explosion below uses 0.3 and SelfDestroy.
        Loop(death, 0.5f, "Disappear", "death");
        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<Explosion>();
        Loop(explosion, 0.3f, "SelfDestroy", "explosion");
        Sound(explosion, "explosion");
        GameObject gravestone = Prefab("Gravestone"), trap = Prefab("Trap"), bonus = Prefab("Bonus");
        // Each monster template gets a Monster script that holds the coin and death templates,
        // plus an idle animator with length 0 and no event.
        Func<string, GameObject> monster = name =>
        {
            GameObject m = Prefab(name);
            Monster script = m.AddComponent<Monster>();
            script.coin = coin;
            script.death = death;
            Loop(m, 0, null, "idle");
            return m;
        };
        GameObject pirate = monster("Pirate"), seagull = monster("Seagull");
        // Only the pirate gets a Guns child holding two guns, and it becomes that monster's
        // cannons field.
        Transform guns = Obj("Guns", pirate.transform).transform;
        Obj("Gun 1", guns);
        Obj("Gun 2", guns);
        pirate.GetComponent<Monster>().cannons = guns;
        // The seagull gets one child placed at (0.5, 1, 0). The z is 0 because the Vector3
        // constructor defaults it.
        Obj("тело", seagull.transform).transform.position = new Vector3(0.5f, 1);
        // Crab is created here, so the order is Crab, Pirate, Seagull.
        GameObject[] monsters = { monster("Crab"), pirate, seagull };
        GameObject[] bosses = new[] { "Kraken", "Hydra", "Leviathan", "Serpent", "Megalodon", "Phantom" }.Select(monster).ToArray();

        GameObject chest = Prefab("Chest");
        // Fill names each placeholder with the prefix and the field name, as in "Chest <field>".
        Chest chestScript = Fill(chest.AddComponent<Chest>(), "Chest");
        chestScript.currencyArray = new[] { coin };
        Sound(chest, "chest");
        chest.AddComponent<Rigidbody2D>();
        chest.AddComponent<SpriteRenderer>();

        // The first letter is capitalised for the object name, so "rody" gives Rody. The x
        // position is -5 + i, which runs from -5 for rody to 4 for corsair.
        GameObject[] helpers = HelpersLabels.Select((label, i) =>
        {
            GameObject h = Prefab(char.ToUpper(label[0]) + label.Substring(1), "Helper");
            h.transform.position = new Vector3(-5 + i, -2);
            Helper script = h.AddComponent<Helper>();
            script.label = label;
            // The gravestone is set before Fill, which would otherwise give this GameObject field
            // a new, empty child object.
            script.gravestone = gravestone;
            Fill(script, label);
            Sound(h, label + " shot");
            // A loop length of 1 with the event Attack is the same for helpers, cannons and main
            // cannons.
            Loop(h, 1, "Attack", "attack");
            h.AddComponent<SpriteRenderer>();
            return h;
        }).ToArray();
        GameObject[] cannons = CannonsLabels.Select(label =>
        {
            GameObject c = Prefab(char.ToUpper(label[0]) + label.Substring(1), "Cannon");
            Cannon script = c.AddComponent<Cannon>();
            script.label = label;
            Fill(script, label);
            Sound(c, label + " shot");
            Loop(c, 1, "Attack", "attack");
            return c;
        }).ToArray();
        // Five templates, MainCannon1 to MainCannon5, with the labels cannon1 to cannon5. The trap
        // is set before Fill so that it stays.
        GameObject[] mainCannons = Enumerable.Range(1, 5).Select(i =>
        {
            GameObject c = Prefab("MainCannon" + i, "Cannon");
            MainCannon script = c.AddComponent<MainCannon>();
            script.label = "cannon" + i;
            script.trap = trap;
            Fill(script, script.label);
            Sound(c, "main cannon shot");
            Loop(c, 1, "Attack", "attack");
            return c;
        }).ToArray();

        // Battle
        GameObject background = Obj("Background", null);
        BackgroundManager bgManager = background.AddComponent<BackgroundManager>();
        // BackgroundManager takes the saved index modulo this length. With three sprites, a stored
        // 4 shows Storm: (4 + 0) % 3 = 1.
        bgManager.backgrounds = new[] { new Sprite("Sea"), new Sprite("Storm"), new Sprite("Night") };
        // ChangeBackground calls GetComponent<SpriteRenderer>, so this component has to be on the
        // same object.
        background.AddComponent<SpriteRenderer>();

        GameObject dps = Obj("DPS Manager", null);
        DPSManager dpsManager = dps.AddComponent<DPSManager>();
        dpsManager.cannonsLabels = CannonsLabels;
        dpsManager.helpersLabels = HelpersLabels;
        dpsManager.helpers = helpers;
        dpsManager.cannons = cannons;
        dpsManager.mainCannons = mainCannons;
        // Both holders are children of DPS Manager. The helper rows below receive helpersTransform
        // as well.
        dpsManager.cannonsTransform = Obj("Cannons", dps.transform).transform;
        dpsManager.helpersTransform = Obj("Helpers", dps.transform).transform;
        dpsManager.gravestone = gravestone;

        GameObject player = Obj("Player", null);
        PlayerController playerController = player.AddComponent<PlayerController>();
        Sound(player, "tap");
        Animator playerAnimator = Loop(player, 0, null, "sail");
        // Each skill trigger names a state of the same name. Only useNavalRam carries the clip
        // event Attack.
        playerAnimator.clips = new[] { "useSalvoFire", "useTripleSalvo", "useDoubleIncome", "useNavalRam" }
            .Select(t => new AnimatorClip { trigger = t, state = t, clipEvent = t == "useNavalRam" ? "Attack" : null }).ToArray();
        player.AddComponent<Taran>();
        // Runner.Tap looks this button up by the name Tap, so renaming it breaks the tap command.
        playerController.button = Btn("Tap", player.transform, playerController.DealDamage);
        playerController.explosion = explosion;
        playerController.damageDealer = Obj("Damage Dealer", player.transform);
        playerController.diamondPrefabs = diamond;
        playerController.cannons = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject c = Obj("Ship Cannon " + i, player.transform);
            Loop(c, 0, null, "fire");
            return c;
        }).ToArray();
        playerController.monsterName = Add<Text>("Monster Name", canvas);
        // The help image starts inactive. Its Skip Help button is a child, while the Help button
        // sits on the canvas.
        GameObject help = Obj("Help Image", canvas, false);
        playerController.helpImage = help;
        Btn("Skip Help", help.transform, playerController.SkipHelp);
        Btn("Help", canvas, playerController.ShowHelp);

        // HUD
        CurrencyTracker tracker = Add<CurrencyTracker>("Currency Tracker", canvas);
        // Both texts are set before Fill, so Fill only creates the tracker's other empty fields.
        tracker.goldText = Add<Text>("Gold", canvas);
        tracker.diamondText = Add<Text>("Diamonds", canvas);
        Fill(tracker, "Currency Tracker");
        MonsterHealthTracker mhTracker = Add<MonsterHealthTracker>("Health", canvas);
        mhTracker.healthImage = Add<Image>("Health Bar", canvas);
        // The Counter text is a child of the Monster Counter object, not of the canvas.
        Add<Text>("Counter", Add<MonsterCounter>("Monster Counter", canvas).transform);
        Fill(Add<StartTips>("Start Tips", canvas), "Tips");
        Add<Translator>("Translator", canvas);

        GameObject captain = Obj("Captain", canvas);
        // The captain has four one-shot clips, magic0 to magic3, each 1.5 long. Magic drives them
        // through magicAnimator.
        Animator captainAnimator = Loop(captain, 0, null, "Capitan stay");
        captainAnimator.clips = Enumerable.Range(0, 4).Select(i => new AnimatorClip { trigger = "magic" + i, state = "magic" + i, length = 1.5f }).ToArray();
        Magic magic = Add<Magic>("Magic", canvas);
        magic.gameObject.AddComponent<Animator>();
        magic.magicAnimator = captainAnimator;
        // The lambda's i is Select's own parameter, so each button keeps its own index: "Magic 2"
        // calls UseMagic(2).
        magic.magicButtons = Enumerable.Range(0, 4).Select(i => Btn("Magic " + i, canvas, () => magic.UseMagic(i))).ToArray();
        magic.magicImages = Enumerable.Range(0, 4).Select(i => Add<Image>("Magic " + i + " charge", canvas)).ToArray();
        magic.magicImage = Add<Image>("Magic points", canvas);

        Skills skills = Add<Skills>("Skills", canvas);
        skills.salvoFireButton = Btn("Salvo Fire", canvas, skills.SalvoFire);
        skills.tripleSalvoButton = Btn("Triple Salvo", canvas, skills.TripleSalvo);
        skills.doubleIncomeButton = Btn("Double Income", canvas, skills.DoubleIncome);
        skills.navalRamButton = Btn("Naval Ram", canvas, skills.NavalRam);
        // The skills share the player's animator, whose triggers were defined above.
        skills.playerAnimator = playerAnimator;
        Fill(skills, "Skills");

        MusicManager music = Add<MusicManager>("Music", canvas);
        Sound(music.gameObject, "music");
        music.audioClipArray = new[] { new AudioClip("Sea Shanty", 90), new AudioClip("Battle Drums", 120) };

        // Windows, inactive at load
        ButtonManager buttons = Add<ButtonManager>("Buttons", canvas);
        Sound(buttons.gameObject, "click");
        buttons.player = player;
        buttons.background = background;

        // The Menu button sits on the canvas, because the menu window starts inactive. Its close
        // and reset buttons live inside the window.
        GameObject menu = buttons.menu = Obj("Menu Window", canvas, false);
        Btn("Menu", canvas, buttons.OpenMenu);
        Btn("Close Menu", menu.transform, buttons.CloseMenu);
        Btn("Reset", menu.transform, buttons.ResetCounters);
        Btn("Sound Click", menu.transform, buttons.PlaySound);
        Dropdown links = Add<Dropdown>("Links", menu.transform);
        Btn("Facebook", links.transform, buttons.Facebook);
        Btn("Web", links.transform, buttons.Web);
        Btn("Rate", links.transform, buttons.Rate);
        Btn("More", menu.transform, links.Change);
        // Settings sits on the menu window itself. Its three toggles are set before Fill.
        Settings settings = menu.AddComponent<Settings>();
        settings.musicToggle = Add<Toggle>("Music Toggle", menu.transform);
        settings.soundToggle = Add<Toggle>("Sound Toggle", menu.transform);
        settings.languageToggle = Add<Toggle>("Language Toggle", menu.transform);
        Fill(settings, "Settings");

        GameObject ship = buttons.ship = Obj("Ship Window", canvas, false);
        buttons.shipButton = Btn("Ship", canvas, buttons.OpenShip);
        Btn("Close Ship", ship.transform, buttons.CloseShip);
        buttons.levelsButton = Btn("Levels Tab", ship.transform, buttons.OpenLevels);
        buttons.cannonsButton = Btn("Cannons Tab", ship.transform, buttons.OpenCannons);
        // The Levels page is created active and the Cannons page inactive, so the tab of the page
        // already open starts non-interactable.
        buttons.levelsButton.interactable = false;
        GameObject levels = buttons.levelsWindow = Obj("Levels Page", ship.transform);
        // Besides the upgrade button, Fill gives each row nameText, levelText, priceText and an
        // audioSource child, named for example "power priceText".
        foreach (string label in new[] { "power", "economy" })
        {
            LevelBuyer row = Add<LevelBuyer>(label + " row", levels.transform);
            row.label = label;
            row.upgradeButton = Btn(label + " upgrade", row.transform, row.Upgrade);
            Fill(row, label);
        }
        GameObject weapons = buttons.cannonsWindow = Obj("Cannons Page", ship.transform, false);
        // Miniguns need levels 15 and 30 (15 * i). Mortairs need 50 and 80 (30 * i + 20).
        for (int i = 1; i <= 2; i++)
        {
            MinigunBuyer minigun = Add<MinigunBuyer>("minigun" + i + " row", weapons.transform);
            minigun.index = i;
            minigun.neededLevel = 15 * i;
            BuyButtons(minigun, "minigun" + i, minigun.Buy, minigun.Upgrade);
            MortairBuyer mortair = Add<MortairBuyer>("mortair" + i + " row", weapons.transform);
            mortair.index = i;
            mortair.neededLevel = 30 * i + 20;
            BuyButtons(mortair, "mortair" + i, mortair.Buy, mortair.Upgrade);
        }
        CannonsBuyer cannonsBuyer = Add<CannonsBuyer>("cannons row", weapons.transform);
        cannonsBuyer.buyButton = Btn("cannons buy", cannonsBuyer.transform, cannonsBuyer.Buy);
        Fill(cannonsBuyer, "cannons");

        GameObject misc = buttons.miscellaneous = Obj("Miscellaneous Window", canvas, false);
        buttons.miscellaneousButton = Btn("Miscellaneous", canvas, buttons.OpenMiscellaneous);
        Btn("Close Miscellaneous", misc.transform, buttons.CloseMiscellaneous);
        string[] pages = { "Helpers", "Skills", "Story", "Daily" };
        UnityAction[] openPage = { buttons.OpenHelpers, buttons.OpenSkills, buttons.OpenStory, buttons.OpenDaily };
        buttons.miscellaneousButtons = pages.Select((p, i) => Btn(p + " Tab", misc.transform, openPage[i])).ToArray();
        // Of the four pages, only Daily starts active, which is why its tab, index 3, is made
        // non-interactable next.
        buttons.miscellaneousWindows = pages.Select(p => Obj(p + " Page", misc.transform, p == "Daily")).ToArray();
        buttons.miscellaneousButtons[3].interactable = false;
        // The loop runs exactly ten times, matching the length of HelpersLabels, HelperLevels and
        // helpers.
        for (int i = 0; i < 10; i++)
        {
            string label = HelpersLabels[i];
            HelperBuyer row = Add<HelperBuyer>(label + " row", buttons.miscellaneousWindows[0].transform);
            row.label = label;
            row.levelNeeded = HelperLevels[i];
            // Diamond prices grow by 10 per row: rody costs 10 and corsair costs 100.
            row.diamondPrice = 10 * (i + 1);
            row.helper = helpers[i];
            row.helpers = dpsManager.helpersTransform;
            row.goldBuyButton = Btn(label + " buy", row.transform, row.Buy);
            row.diamondBuyButton = Btn(label + " buy for diamonds", row.transform, row.BuyDiamonds);
            Sound(row.gameObject, "buy");
            Fill(row, label);
        }
        Transform skillsPage = buttons.miscellaneousWindows[1].transform;
        SalvoFireBuyer salvoFire = Add<SalvoFireBuyer>("Salvo Fire row", skillsPage);
        BuyButtons(salvoFire, "Salvo Fire", salvoFire.Buy, salvoFire.Upgrade);
        TripleSalvoBuyer tripleSalvo = Add<TripleSalvoBuyer>("Triple Salvo row", skillsPage);
        BuyButtons(tripleSalvo, "Triple Salvo", tripleSalvo.Buy, tripleSalvo.Upgrade);
        DoubleIncomeBuyer doubleIncome = Add<DoubleIncomeBuyer>("Double Income row", skillsPage);
        BuyButtons(doubleIncome, "Double Income", doubleIncome.Buy, doubleIncome.Upgrade);
        NavalRamBuyer navalRam = Add<NavalRamBuyer>("Naval Ram row", skillsPage);
        BuyButtons(navalRam, "Naval Ram", navalRam.Buy, navalRam.Upgrade);
        Daily daily = Add<Daily>("Daily", buttons.miscellaneousWindows[3].transform);
        Sound(daily.gameObject, "bonus");
        // Each day button gets its own reward, chosen by DayReward from its day number, 1 to 21.
        daily.buttons = Enumerable.Range(1, 21).Select(day => Btn("Day " + day, daily.transform, DayReward(daily, day))).ToArray();
        // The masks match the day buttons one to one and all start inactive.
        daily.masks = Enumerable.Range(1, 21).Select(day => Obj("Day " + day + " mask", daily.transform, false)).ToArray();
        Fill(daily, "Daily");

        GameObject currency = buttons.currency = Obj("Currency Window", canvas, false);
        buttons.currencyButton = Btn("Currency", canvas, buttons.OpenCurrency);
        Btn("Close Currency", currency.transform, buttons.CloseCurrency);
        Purchaser purchaser = currency.AddComponent<Purchaser>();
        purchaser.exchangeGold = Btn("Exchange Gold", currency.transform, purchaser.ExchangeGold);
        purchaser.exchangeDiamonds = Btn("Exchange Diamonds", currency.transform, purchaser.ExchangeDiamonds);
        Btn("Small Pack", currency.transform, purchaser.BuySmallDiamondPack);
        Btn("Medium Pack", currency.transform, purchaser.BuyMediumDiamondPack);
        Btn("Big Pack", currency.transform, purchaser.BuyBigDiamondPack);
        Btn("Restore", currency.transform, purchaser.RestorePurchases);
        Fill(purchaser, "Purchaser");

        GameObject spawnerObject = Obj("Spawner", null);
        Spawner spawner = spawnerObject.AddComponent<Spawner>();
        spawner.cannonsLabels = CannonsLabels;
        spawner.helpersLabels = HelpersLabels;
        spawner.levelText = Add<Text>("Level", canvas);
        spawner.canvas = canvas;
        spawner.chest = chest;
        spawner.bonus = bonus;
        // Barrel is a template with a button. The listener destroys the object named
        // Barrel(Clone), which is the name Unity gives an instantiated copy, not the template.
        spawner.barrel = Prefab("Barrel");
        spawner.barrel.AddComponent<Button>().onClick.AddListener(() =>
        {
            spawner.SpawnBosses();
            UnityEngine.Object.Destroy(GameObject.Find("Barrel(Clone)"));
        });
        spawner.misscelaneous = misc;
        spawner.monsterArray = monsters;
        spawner.bossArray = bosses;
        spawner.bgManager = bgManager;
        spawner.mhTracker = mhTracker;
        Fill(spawner, "Spawner");

        // This comes last, so that loading sees every field already wired.
        PlayerLoop.Load();
    }

    /// <summary>Each week of the calendar: gold, gold, reload, gold, respawn, gold, diamonds.</summary>
    static UnityAction DayReward(Daily daily, int day)
    {
        // The day is taken modulo 7. Day 7 gives 5 diamonds, day 14 gives 10 and day 21 gives 15.
        // Days 3, 10 and 17 reload, and days 5, 12 and 19 respawn. Any other day gives 100 * day
        // gold, so day 4 gives 400.
        switch (day % 7)
        {
            case 0: return () => daily.AddDiamonds(5 * day / 7);
            case 3: return daily.Relaod;
            case 5: return daily.Respawn;
            default: return () => daily.AddGold(100 * day);
        }
    }

    /// <summary>A shop row's buy and upgrade buttons, each its own object, wired to Buy and Upgrade;
    /// where a row has two prices, each is inside the button it prices.</summary>
    static void BuyButtons(MonoBehaviour row, string name, UnityAction buy, UnityAction upgrade)
    {
        // The row must declare public fields named buyButton, buyButtonObject, upgradeButton and
        // upgradeButtonObject. If one is missing, GetField returns null and SetValue throws.
        Type type = row.GetType();
        Button buyButton = Btn(name + " buy", row.transform, buy), upgradeButton = Btn(name + " upgrade", row.transform, upgrade);
        type.GetField("buyButton").SetValue(row, buyButton);
        type.GetField("buyButtonObject").SetValue(row, buyButton.gameObject);
        type.GetField("upgradeButton").SetValue(row, upgradeButton);
        type.GetField("upgradeButtonObject").SetValue(row, upgradeButton.gameObject);
        // A row that has buyPriceText must also have priceText. Both texts become children of
        // their buttons.
        if (type.GetField("buyPriceText") != null)
        {
            type.GetField("buyPriceText").SetValue(row, Add<Text>(name + " buyPriceText", buyButton.transform));
            type.GetField("priceText").SetValue(row, Add<Text>(name + " priceText", upgradeButton.transform));
        }
        // Fill runs after the button fields are set, so it does not add second copies of them.
        Fill(row, name);
    }

    /// <summary>Gives each public field still empty a blank: a named clip or sprite (two in an
    /// array, one a language), or a child object with the component asked for; a lock text goes
    /// inside its panel.</summary>
    static T Fill<T>(T c, string prefix) where T : Component
    {
        // OrderBy puts the panel field first, because false sorts before true, and keeps the order
        // of the other fields. This lets panelText find panel already filled.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.Name != "panel"))
        {
            Type t = f.FieldType;
            string name = prefix + " " + f.Name;
            // This runs for every field named panelText, even one that is already set, so such a
            // type must also have a public GameObject field named panel.
            Transform parent = f.Name == "panelText" ? ((GameObject)c.GetType().GetField("panel").GetValue(c)).transform : c.transform;
            // Fields already set are kept, and fields declared by UnityEngine types are skipped.
            // Fields of any type not listed below, such as strings, numbers or arrays of objects,
            // are also left as they are.
            if (f.GetValue(c) != null || f.DeclaringType.Namespace == "UnityEngine") continue;
            if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip(name));
            else if (t == typeof(Sprite)) f.SetValue(c, new Sprite(name));
            else if (t == typeof(AudioClip[])) f.SetValue(c, new[] { new AudioClip(name + " 0"), new AudioClip(name + " 1") });
            else if (t == typeof(Sprite[])) f.SetValue(c, new[] { new Sprite(name + " 0"), new Sprite(name + " 1") });
            else if (t == typeof(Text[])) f.SetValue(c, new[] { Add<Text>(name, c.transform) });
            else if (t == typeof(GameObject)) f.SetValue(c, Obj(name, c.transform));
            else if (t == typeof(AudioSource)) f.SetValue(c, Sound(Obj(name, c.transform), name));
            else if (new[] { typeof(Text), typeof(Image), typeof(Button), typeof(Toggle) }.Contains(t))
                f.SetValue(c, Obj(name, parent).AddComponent(t));
        }
        return c;
    }

    /// <summary>
    /// A null parent makes a root object. Objects are active unless active is false.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Templates are tagged "Untagged" unless a tag is given, as with Helper and Cannon above.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Obj(name, prefabs);
        go.tag = tag;
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static Button Btn(string name, Transform parent, UnityAction click)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The clip is a new placeholder named after the argument, for example "rody shot", created
    /// with 0.5 as its second argument.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, 0.5f);
        return source;
    }

    /// <summary>
    /// Length 0 with a null event is used for plain looping states such as idle, sail, fire and
    /// Capitan stay.
    /// </summary>
    static Animator Loop(GameObject go, float length, string clipEvent, string state)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.restState = state;
        animator.loopLength = length;
        animator.loopEvent = clipEvent;
        return animator;
    }
}
