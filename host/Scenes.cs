/*
 * Builds each scene's objects in code and registers those builders as the build's scenes, the two
 * levels sharing one Level builder that differs only in level number, pickup goals and mission
 * text. Each builder makes objects with Make, adds the game's scripts and fills their public
 * fields, so references are set before any Start runs at the first frame. Objects the scripts copy
 * while running are made with Engine.Prefab and kept out of the scene, and Mover, Pickup and
 * Obstacle add the component sets several objects share.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's four scenes, made from the game's scripts and set up as a level designer would; art
/// and sound are blank placeholders (a plain SpriteRenderer, a named AudioClip).
/// </summary>
public static class Scenes
{
    /// <summary>Starts the engine afresh and registers the scenes in build order.</summary>
    public static void Register()
    {
        // Invariant culture makes parsing in the host and printed numbers use a dot as decimal
        // point on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset comes first so the list holds only these scenes in build order: UI is index 0,
        // LevelChange 1, Level1 2 and Level2 3; the host loads index 0 at start.
        Engine.Reset();
        Engine.AddScene("UI", Menu);
        Engine.AddScene("LevelChange", LevelChange);
        // Level1 asks for 2 stars, 1 cauldron and no diamond, Level2 for 1 star, no cauldron and 1
        // diamond, each with a matching mission text.
        Engine.AddScene("Level1", () => Level(1, 2, 1, 0, "Collect 2 stars and a cauldron before your time runs out"));
        Engine.AddScene("Level2", () => Level(2, 1, 0, 1, "Collect a star and a diamond before your time runs out"));
    }

    /// <summary>An object at (x, y) from its parent, or from the origin without one.</summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        // Parenting comes before positioning, and position is world space, so the object ends at
        // the parent's position plus (x, y): Kamien, made at (0, 4) under an obstacle at (0, -3),
        // sits at (0, 1). Made under a prefab, the object leaves the scene with it, so Kolce,
        // Kamien and Wyrzutnia exist only inside their obstacle prefabs.
        made.transform.parent = parent?.transform;
        made.transform.position = (parent?.transform.position ?? new Vector3()) + new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// Returns the component, so callers reach the new object through its gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Menu and both levels call this, LevelChange doesn't; a scene load removes every old object,
    /// so each scene gets its own Music.
    /// </summary>
    static void Music()
    {
        Make<AudioSource>("Music").gameObject.AddComponent<Audio>();
    }

    static void Menu()
    {
        var ui = Make<Ui>("Ui");
        // Settings holds both sound toggles, the difficulty bar, whose value starts at 0, and its
        // label, first LOW; Warning is a separate canvas.
        ui.popUpUstawienia = Make<Canvas>("Settings");
        ui.soundOn = Make<Toggle>("SoundOn", ui.popUpUstawienia.gameObject);
        ui.soundOff = Make<Toggle>("SoundOff", ui.popUpUstawienia.gameObject);
        ui.trudnosc = Make<Scrollbar>("Difficulty", ui.popUpUstawienia.gameObject);
        ui.tekstTrudnosc = Label("DifficultyText", ui.popUpUstawienia.gameObject, "LOW");
        ui.popUpWarning = Make<Canvas>("Warning");
        Make<GameManager>("GameManager");
        Make<AdControl>("AdControl");
        Music();
    }

    static void LevelChange()
    {
        Make<GameManager>("GameManager");
        for (int buildIndex = 2; buildIndex <= 3; buildIndex++)
        {
            // Level1Button gets build index 2 and Level2Button index 3, the builds of Level1 and
            // Level2, each with its own padlock image as a child.
            var button = Make<Level>("Level" + (buildIndex - 1) + "Button");
            button.numberLvl = buildIndex;
            button.kludka = Make<Image>("Padlock" + (buildIndex - 1), button.gameObject);
        }
        var pages = Make<ScrollLevel>("ScrollLevel");
        pages.scrol = Make<Scrollbar>("Pages");
        pages.buttonLeft = Make("ArrowLeft");
        pages.buttonRigth = Make("ArrowRight");
        Make<TabPagination>("TabPagination").page = Make("Page");
    }

    /// <summary>A moving piece: scrolled by moveBG and removed past x -61 by kasownik.</summary>
    static GameObject Mover(GameObject piece, float moveSpeed)
    {
        // Gravity 0 keeps Rigidbody2D.Step from adding any fall, so only a velocity set by a
        // script moves the piece.
        piece.AddComponent<Rigidbody2D>().gravityScale = 0;
        piece.AddComponent<moveBG>().moveSpeed = moveSpeed;
        piece.AddComponent<kasownik>();
        return piece;
    }

    static GameObject Pickup(GameObject pickup, string tag, float x = 0)
    {
        // The tag is what tells the kinds apart (Star, kociolek, diamenty, woda); every pickup
        // stands at y -2 and only x differs.
        pickup.tag = tag;
        pickup.transform.position = new Vector3(x, -2, 0);
        pickup.AddComponent<kosc>();
        pickup.AddComponent<Animator>();
        pickup.AddComponent<BoxCollider2D>();
        return pickup;
    }

    static GameObject Obstacle(string name, GameObject[] pickups, GameObject water)
    {
        // Every obstacle prefab scrolls at -8 like the ground layer, stands at y -3 with a
        // collider, and gets the three pickup prefabs and, as a one-element array, the water
        // prefab.
        var obstacle = Mover(Engine.Prefab(name), -8);
        obstacle.tag = "przeszodaCalosc";
        obstacle.transform.position = new Vector3(0, -3, 0);
        obstacle.AddComponent<BoxCollider2D>();
        obstacle.AddComponent<PrzeszkodaZmiana>().punkty = pickups;
        obstacle.AddComponent<PrzeszkodaWoda>().woda = new[] { water };
        return obstacle;
    }

    static void Level(int number, int stars, int cauldrons, int diamonds, string mission)
    {
        for (int tile = 0; tile < 2; tile++)
        {
            // Two tiles 20 wide at x 0 and 20 lie end to end; only the first gets KolorWybuch.
            var background = Mover(Make("Background" + (tile + 1), null, tile * 20), -8);
            background.AddComponent<SpriteRenderer>();
            background.AddComponent<BoxCollider2D>().size = new Vector2(20, 10);
            background.AddComponent<Scroll>();
            if (tile == 0) background.AddComponent<KolorWybuch>();
        }
        // The cloud strip moves at -4 and the copied cloud prefab at -3, both slower than the -8
        // of backgrounds, decorations and obstacles.
        var cloudTile = Make("CloudTile", null, 0, 4);
        cloudTile.AddComponent<BoxCollider2D>().size = new Vector2(30, 3);
        Mover(cloudTile, -4).AddComponent<PowtarzanieChmur>();
        Make<chmury>("Clouds").chmura = new[] { Mover(Engine.Prefab("Cloud"), -3) };
        var decorations = Make<PowtarzanieGor>("Decorations");
        decorations.obiekt = new[] { Mover(Engine.Prefab("Mountain"), -8), Mover(Engine.Prefab("Tree"), -8) };
        decorations.pozycjaX = 30;
        decorations.pozycjaY = -1;
        Make<Tumbleweed>("Tumbleweed").transform.position = new Vector3(5, -3, 0);

        var levelManager = Make<LevelManager>("LevelManager");
        // GameManager shares the LevelManager's object here, while Menu and LevelChange give it
        // one of its own.
        levelManager.gameObject.AddComponent<GameManager>();
        levelManager.ileGwiazdek = stars;
        levelManager.ileKociol = cauldrons;
        levelManager.ileDiamenty = diamonds;
        levelManager.szybkoscPrzeszkod = 2;
        levelManager.iloscCzasu = 3;
        // The top panel holds the three counters and the time bar, and is also given to
        // TekstCompleteMan below.
        levelManager.panelGora = Make<Canvas>("TopPanel");
        var top = levelManager.panelGora.gameObject;
        levelManager.star = Label("Stars", top);
        levelManager.kociolek = Label("Cauldrons", top);
        levelManager.diamenty = Label("Diamonds", top);
        var timeBar = Make<pasekPrzesowny>("TimeBar", top);
        timeBar.zycie = Make<SpriteRenderer>("Life", timeBar.gameObject).gameObject;
        levelManager.sterowaniePanel = Make<Canvas>("ControlPanel");
        levelManager.jumpButton = Make<Button>("JumpButton", levelManager.sterowaniePanel.gameObject);
        levelManager.unikButton = Make<Button>("DodgeButton", levelManager.sterowaniePanel.gameObject);
        Make<Bieg>("Bieg", levelManager.sterowaniePanel.gameObject);

        // Here numberLvl is the level number, 1 or 2, while the LevelChange buttons hold build
        // indexes 2 and 3; kludka is an Image on this same object, not a child.
        var level = Make<Level>("Level");
        level.numberLvl = number;
        level.kludka = level.gameObject.AddComponent<Image>();
        Make("Ground", null, 0, -4, "ziemia").AddComponent<BoxCollider2D>().size = new Vector2(100, 1);

        var hero = Make<Bohater>("Bohater");
        hero.tag = "bohater";
        hero.transform.position = new Vector3(-12, -3, 0);
        // With gravity scale 3, Rigidbody2D.Step lowers the hero's y velocity by 9.81 × 3 × 0.02 ≈
        // 0.59 each frame; rotation is frozen.
        var body = hero.gameObject.AddComponent<Rigidbody2D>();
        body.gravityScale = 3;
        body.constraints = RigidbodyConstraints2D.FreezeRotation;
        hero.gameObject.AddComponent<Animator>();
        hero.gameObject.AddComponent<PolygonCollider2D>();
        hero.jumpH = 10;
        // Of the two child colliders only Miecz is tagged, with miecz; CienMiecza stays Untagged.
        hero.collMiecz = Make<PolygonCollider2D>("Miecz", hero.gameObject);
        hero.collMiecz.tag = "miecz";
        hero.collCienMiecza = Make<PolygonCollider2D>("CienMiecza", hero.gameObject);
        Make<SpriteRenderer>("Pas", hero.gameObject).gameObject.AddComponent<pasZmina>();

        // The clips are named placeholders, and the audio script sits on its own object, not on
        // the hero.
        var heroAudio = Make<AudioSource>("BohaterAudio").gameObject.AddComponent<BohaterAudio>();
        heroAudio.jump = new AudioClip("jump");
        heroAudio.unik = new AudioClip("unik");
        heroAudio.smierc = new AudioClip("smierc");
        heroAudio.coin = new AudioClip("coin");
        heroAudio.star = new AudioClip("star");
        heroAudio.diament = new AudioClip("diament");
        heroAudio.win = new AudioClip("win");

        var popUp = Make<PopUP>("PopUP");
        popUp.popUpEnd = Make<Canvas>("EndPopUp");
        var end = popUp.popUpEnd.gameObject;
        // The end pop-up holds a cover image, three texts and a Score child with the three end
        // counters.
        popUp.przyslona = Make<Image>("Przyslona", end);
        popUp.numberLevelEnd = Label("EndLevel", end);
        popUp.naglowekEnd = Label("EndHeading", end);
        popUp.tekstEnd = Label("EndText", end);
        popUp.panelScoreEnd = Make("Score", end);
        popUp.gwiazdki = Label("EndStars", popUp.panelScoreEnd);
        popUp.kociolek = Label("EndCauldrons", popUp.panelScoreEnd);
        popUp.krysztal = Label("EndDiamonds", popUp.panelScoreEnd);
        popUp.popUpMission = Make<Canvas>("MissionPopUp");
        var missionPopUp = popUp.popUpMission.gameObject;
        missionPopUp.AddComponent<PopUpExit>();
        popUp.naglowekMission = Label("MissionHeading", missionPopUp);
        popUp.tekstMission = Label("MissionText", missionPopUp);
        popUp.numberLevelMission = Label("MissionLevel", missionPopUp);
        popUp.gwiazdkiMission = Label("MissionStars", missionPopUp);
        popUp.kociolekMission = Label("MissionCauldrons", missionPopUp);
        popUp.krysztalMission = Label("MissionDiamonds", missionPopUp);
        popUp.popUpDann = Make<Canvas>("BeltPopUp");
        popUp.popUpDann.gameObject.AddComponent<PopUpDannExit>();
        popUp.dann = Label("BeltName", popUp.popUpDann.gameObject);
        popUp.pas = Make<Image>("Belt", popUp.popUpDann.gameObject);

        var start = Make<StartManager>("StartManager");
        // The mission pop-up, which closes through PopUpExit, is the only start pop-up; the
        // Countdown label is a child of StartManager.
        start.popUpStart = new[] { popUp.popUpMission };
        start.textMission = mission;
        start.textStart = Label("Countdown", start.gameObject);
        Make<Canvas>("PopUpWarning").gameObject.AddComponent<PopUpWarning>();

        var texts = Make<TekstCompleteMan>("TekstCompleteMan");
        texts.zakladka = top;
        // The order here is stars, diamonds, cauldrons, unlike the top panel's stars, cauldrons,
        // diamonds, so index 1 is diamonds.
        texts.obj = new GameObject[3];
        string[] textNames = { "StarsComplete", "DiamondsComplete", "CauldronsComplete" };
        for (int kind = 0; kind < 3; kind++)
        {
            texts.obj[kind] = Engine.Prefab(textNames[kind]);
            texts.obj[kind].AddComponent<Renderer>();
            // Negative gravity makes the text rise: Step adds 9.81 × 0.5 × 0.02 ≈ 0.098 to its y
            // velocity each frame.
            texts.obj[kind].AddComponent<Rigidbody2D>().gravityScale = -0.5f;
            texts.obj[kind].AddComponent<TekstZebranePunkty>();
        }

        // All obstacles and the bomb share these three pickup prefabs, in the order star,
        // cauldron, diamond; water is kept apart for PrzeszkodaWoda.
        var pickups = new[] { Pickup(Engine.Prefab("Star"), "Star"), Pickup(Engine.Prefab("Kociolek"), "kociolek"), Pickup(Engine.Prefab("Diament"), "diamenty") };
        var water = Pickup(Engine.Prefab("Woda"), "woda");

        var plain = Obstacle("Przeszkoda", pickups, water);
        Make("Kolce", plain, 0, 0, "przeszkoda").AddComponent<BoxCollider2D>();
        var gallows = Obstacle("Szubienica", pickups, water).AddComponent<Szubienica>();
        gallows.rgbKamien = Make("Kamien", gallows.gameObject, 0, 4).AddComponent<Rigidbody2D>();
        // Frozen on both axes, the stone isn't moved by Rigidbody2D.Step and stays 4 above its
        // gallows while these constraints hold.
        gallows.rgbKamien.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
        var launcher = Obstacle("Trampolina", pickups, water);
        var spring = Make("Wyrzutnia", launcher, 0, 0, "wyrzutnia");
        spring.AddComponent<trampolina>();
        spring.AddComponent<Animator>();
        spring.AddComponent<BoxCollider2D>();
        // The bomb moves at -4 through both moveBG and KulaMove and is handed to the bomb
        // carrier's BombaZmiana below.
        var bomb = Mover(Engine.Prefab("Kula"), -4);
        var kula = bomb.AddComponent<KulaMove>();
        kula.moveSpeed = -4;
        kula.maxHeigth = 1;
        kula.punkty = pickups;
        bomb.AddComponent<Animator>();
        bomb.AddComponent<BoxCollider2D>();
        var bombCarrier = Obstacle("Bomba", pickups, water);
        bombCarrier.AddComponent<BombaZmiana>().bomba = bomb;
        var pit = Obstacle("Dol", pickups, water);
        pit.AddComponent<kolizja>();

        // Obstacles is an empty scene object given both to the spawner and to Meta's
        // przeszkodaPojedyncza.
        var obstacles = Make("Obstacles");
        var spawner = Make<przeszkodyMove>("Spawner");
        spawner.przeszkoda = new[] { plain, gallows.gameObject, launcher, bombCarrier, pit };
        spawner.przeszkodaZakladka = obstacles;
        // The finish line starts at (-8, -3), 4 to the right of the hero at x -12.
        var finish = Make("Meta", null, -8, -3);
        finish.AddComponent<przeszkodaPojedyncza>().przeszkody = obstacles;
        finish.AddComponent<BoxCollider2D>();

        // Both levels get the same five pickups, 2 apart from x 8 to 16; they cover Level1's two
        // stars and cauldron and Level2's star and diamond.
        Pickup(Make("Star1"), "Star", 8);
        Pickup(Make("Star2"), "Star", 10);
        Pickup(Make("Kociolek1"), "kociolek", 12);
        Pickup(Make("Diament1"), "diamenty", 14);
        Pickup(Make("Woda1"), "woda", 16);

        var finishText = Make<animationText>("FinishText");
        finishText.transform.position = new Vector3(30, 0, 0);
        finishText.poleTekstowe = finishText.gameObject.AddComponent<Text>();
        finishText.poleTekstowe.text = "WELL DONE SAMURAI";
        finishText.gameObject.AddComponent<BoxCollider2D>();
        // Besides the music, the win cry sits on its own AudioWin object.
        Music();
        var winAudio = Make<AudioSource>("AudioWin").gameObject.AddComponent<AudioWin>();
        winAudio.wygranaOkrzyk = new AudioClip("win cry");
    }
}
