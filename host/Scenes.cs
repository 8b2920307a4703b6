/*
 * Registers the builders of the two scenes with Engine under the names "Start" and "mainPlay".
 * Each builder makes its objects through small helpers: Obj makes a GameObject with a position, an
 * optional parent and an active flag, and Txt, Img, Spr, Btn and Col each add one component to a
 * new or given object and set its fields. Sprites come from a by-name cache, so the same name
 * always gives the same Sprite object in both scenes. The level list is read from levels.json
 * beside the program on first use and kept for the rest of the run. Each builder then writes the
 * objects it made into the fields of the controllers that use them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// What the scene files would hold: the builders of "Start" and "mainPlay". Sprites and clips are
    /// blank placeholders named after what they show. Objects are made in the order that lets each
    /// Start find what it reads.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Filled on the first Levels call and kept afterwards, so levels.json is read once per run
        /// and every play scene's ToaDoController gets this same list object.
        /// </summary>
        static List<ToaDoController.initMode> levels;
        /// <summary>
        /// One Sprite per name for the whole run, shared across both scenes; only Sp adds to it.
        /// </summary>
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>
        /// Program.Main calls this before Engine.Start("Start"), so both names are registered
        /// before the first scene is asked for.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("Start", BuildStart);
            Engine.RegisterScene("mainPlay", BuildPlay);
        }

        /// <summary>src/levels.json: ToaDoController.ListInitMode as the scene holds it.</summary>
        public static List<ToaDoController.initMode> Levels()
        {
            // levels stays null if reading or parsing throws, so a later call tries the file
            // again.
            if (levels == null)
            {
                string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.json"));
                // IncludeFields lets System.Text.Json fill public fields as well as properties
                // inside each entry. Property names match case-sensitively by default, so the root
                // key must be exactly ListInitMode or the list comes back null.
                levels = JsonSerializer.Deserialize<LevelFile>(json, new JsonSerializerOptions { IncludeFields = true }).ListInitMode;
            }
            return levels;
        }

        /// <summary>
        /// The shape of the JSON root: one object whose ListInitMode property holds the levels.
        /// </summary>
        class LevelFile
        {
            public List<ToaDoController.initMode> ListInitMode { get; set; }
        }

        /// <summary>
        /// On the first request for a name, makes a Sprite with only that name set and stores it.
        /// For example, Sp("background1") in BuildStart and again in BuildPlay returns the same
        /// object.
        /// </summary>
        static Sprite Sp(string name)
        {
            if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite { name = name };
            return s;
        }

        /// <summary>
        /// The position is set first, then the parent, then the active state. z is always 0, and
        /// active defaults to true.
        /// </summary>
        static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
        {
            GameObject g = new GameObject(name);
            g.transform.position = new Vector3(x, y, 0);
            if (parent != null) g.transform.SetParent(parent);
            g.SetActive(active);
            return g;
        }

        /// <summary>
        /// A thin wrapper over AddComponent; the new() constraint limits it to component types with
        /// a parameterless constructor.
        /// </summary>
        static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

        static Text Txt(string name, Transform parent, float x, float y, string text = "")
        {
            Text t = Add<Text>(Obj(name, parent, x, y));
            t.text = text;
            return t;
        }

        static Image Img(string name, Transform parent, float x, float y, string sprite)
        {
            Image i = Add<Image>(Obj(name, parent, x, y));
            // Dictionary keys cannot be null, so Sp would throw on a null name; a null sprite name
            // here means the Image gets no sprite.
            i.sprite = sprite == null ? null : Sp(sprite);
            return i;
        }

        static SpriteRenderer Spr(string name, Transform parent, float x, float y, string sprite)
        {
            SpriteRenderer s = Add<SpriteRenderer>(Obj(name, parent, x, y));
            s.sprite = Sp(sprite);
            return s;
        }

        /// <summary>
        /// Makes an Image without a sprite and adds a Button on the same object that uses that
        /// Image. Then it adds each action as a click listener, in the order passed.
        /// </summary>
        static Button Btn(string name, Transform parent, float x, float y, params UnityAction[] actions)
        {
            Image i = Img(name, parent, x, y, null);
            Button b = Add<Button>(i.gameObject);
            b.image = i;
            foreach (UnityAction a in actions) b.onClick.AddListener(a);
            return b;
        }

        /// <summary>
        /// Radii used in these scenes: 0.1 for the pointer, 0.3 for a dot, and 0.2 for the ship,
        /// the star markers and dotStart.
        /// </summary>
        static Collider2D Col(GameObject g, float radius)
        {
            Collider2D c = Add<Collider2D>(g);
            c.radius = radius;
            return c;
        }

        /// <summary>
        /// Builds the menu scene: camera, sound, ads, score and leaderboard objects first, then the
        /// start screen with its shop, then the hidden level select that MenuController switches
        /// to.
        /// </summary>
        static void BuildStart()
        {
            Add<Camera>(Obj("Main Camera"));
            GameObject sound = Obj("SoundController");
            Add<AudioSource>(sound);
            // Thirteen placeholder clips, kept in the order written: note0 to note7, then button,
            // hint, hintOver, win and gameOver.
            Add<SoundController>(sound).listSound = new[] { "note0", "note1", "note2", "note3", "note4", "note5", "note6", "note7", "button", "hint", "hintOver", "win", "gameOver" }
                .Select(n => new AudioClip { name = n }).ToList();
            Add<AdsManager>(Obj("AdsManager"));
            Add<ScoreController>(Obj("ScoreController"));
            LeaderboardController board = Add<LeaderboardController>(Obj("LeaderboardController"));

            GameObject start = Obj("StartScreen");
            MenuController menu = Add<MenuController>(start);
            Img("title", start.transform, 0, 3, "title");
            // Nothing stores mode 1's button, since MenuController.Start sets interactable only on
            // btMode2 and btMode3, so mode 1 stays clickable.
            Btn("mode1", start.transform, 0, 1, () => menu.onButtonMode(1));
            menu.btMode2 = Btn("mode2", start.transform, 0, 0, () => menu.onButtonMode(2));
            menu.btMode3 = Btn("mode3", start.transform, 0, -1, () => menu.onButtonMode(3));
            // The sound button starts without a sprite; MenuController.Start chooses soundOn or
            // soundOff from the saved sound value.
            menu.btSound = Btn("sound", start.transform, -2, -3, menu.onButtonSound);
            menu.soundOn = Sp("soundOn");
            menu.soundOff = Sp("soundOff");
            // The leaderboard button calls the board's method directly, with nothing from
            // MenuController in between.
            Btn("leaderboard", start.transform, 2, -3, board.showLeaderBoardsUI);

            GameObject shop = Obj("Shop", start.transform, 0, -4);
            shopButton shopButtons = Add<shopButton>(shop);
            Add<Purchaser>(shop);
            Add<FBManager>(shop);
            shopButtons.tx_star = Txt("stars", shop.transform, 0, -4);
            // Buttons and handlers pair by position: 20stars with Buy10Stars, 50stars with
            // Buy20Stars, on to 200stars with Buy5000Stars. A host command such as "click 50stars"
            // therefore calls Buy20Stars.
            Btn("20stars", shop.transform, -2.5f, -5, shopButtons.Buy10Stars);
            Btn("50stars", shop.transform, -1.5f, -5, shopButtons.Buy20Stars);
            Btn("80stars", shop.transform, -0.5f, -5, shopButtons.Buy100Stars);
            Btn("110stars", shop.transform, 0.5f, -5, shopButtons.Buy500Stars);
            Btn("150stars", shop.transform, 1.5f, -5, shopButtons.Buy1000Stars);
            Btn("200stars", shop.transform, 2.5f, -5, shopButtons.Buy5000Stars);
            Btn("removeAds", shop.transform, -1, -6, shopButtons.BuyRemoveAds);
            Btn("restore", shop.transform, 1, -6, shopButtons.Restore);

            // LevelSelect sits at the scene root, not under StartScreen, and starts inactive;
            // MenuController.onButtonMode activates it through pn_level.
            GameObject select = Obj("LevelSelect", null, 0, 0, false);
            ButtonLevelController levels = Add<ButtonLevelController>(select);
            menu.pn_start = start;
            menu.pn_level = select;
            levels.bG = Img("background", select.transform, 0, 0, null);
            levels.bg1 = Sp("background1");
            levels.bg2 = Sp("background2");
            levels.bg3 = Sp("background3");
            levels.tx_tab = Txt("tab", select.transform, 0, 3.5f);
            levels.btBack = Btn("back", select.transform, -2, 4, levels.onButtonBack);
            levels.BtNext_lv = Btn("nextTab", select.transform, 2, -4, levels.onButtonNextLevel);
            levels.BtBack_lv = Btn("backTab", select.transform, -2, -4, levels.onButtonBackLevel);
            levels.back = Modes("back");
            levels.Next_lv = Modes("next");
            levels.back_lv = Modes("previous");
            levels.panelButtonController = Obj("pages", select.transform);
            // The three page holders lie 5.6 apart in x under pages: 0, 5.6 and 11.2.
            levels.spacer1 = Obj("page1", levels.panelButtonController.transform, 0).transform;
            levels.spacer2 = Obj("page2", levels.panelButtonController.transform, 5.6f).transform;
            levels.spacer3 = Obj("page3", levels.panelButtonController.transform, 11.2f).transform;
            // Range(1, 50) gives 50 items, so the list holds 50 default-constructed Level objects.
            levels.LevelList = Enumerable.Range(1, 50).Select(i => new ButtonLevelController.Level()).ToList();
            levels.ListbuttonLevel = new List<oneButton>();
            levels.Listnewbutton = new List<GameObject>();
            // LevelButton makes the template, it is passed to Engine.Prefab, and the GameObject of
            // what Prefab returns is stored.
            levels.Levelbutton = Engine.Prefab(LevelButton()).gameObject;
        }

        /// <summary>
        /// Gives three sprites with the suffixes 1 to 3; Modes("next") gives next1, next2 and
        /// next3.
        /// </summary>
        static List<Sprite> Modes(string name)
        {
            return new List<Sprite> { Sp(name + "1"), Sp(name + "2"), Sp(name + "3") };
        }

        /// <summary>
        /// Builds the template for one level button, tagged ButtonLevel. Its Image and Button share
        /// the object, and a click calls the oneButton's own onButtonThis. It also holds a label, a
        /// hidden star panel, a hidden lock image, and the star and mode sprites.
        /// </summary>
        static oneButton LevelButton()
        {
            GameObject g = Obj("level");
            g.tag = "ButtonLevel";
            Image image = Add<Image>(g);
            oneButton one = Add<oneButton>(g);
            one.btThis = Add<Button>(g);
            one.btThis.image = image;
            one.btThis.onClick.AddListener(one.onButtonThis);
            one.tx = Txt("label", g.transform, 0, 0);
            one.PanelStart = Obj("stars", g.transform, 0, -0.3f, false);
            one.Star_im = Img("starImage", one.PanelStart.transform, 0, -0.3f, null);
            // Img has no active flag, so the lock is created active and hidden on the next line.
            one.PanelLock = Img("lock", g.transform, 0, 0, "lock").gameObject;
            one.PanelLock.SetActive(false);
            one.star1 = Sp("star1");
            one.star2 = Sp("star2");
            one.star3 = Sp("star3");
            one.mode1 = Sp("button1");
            one.mode2 = Sp("button2");
            one.mode3 = Sp("button3");
            return one;
        }
    
        /// <summary>
        /// Builds the play scene around GameController, which gets the level data, background,
        /// stars text, pointer, dot and line templates, panels, timer and particles made here. The
        /// win and game-over panels come last because they reuse the rate panel, pointer, stars
        /// text and score made earlier.
        /// </summary>
        static void BuildPlay()
        {
            Add<Camera>(Obj("Main Camera"));
            GameObject data = Obj("ToaDoController");
            ToaDoController toaDo = Add<ToaDoController>(data);
            // The same cached list from Levels, read from levels.json at most once per run.
            toaDo.ListInitMode = Levels();
            // The ScoreController sits on the ToaDoController's object, and this one instance also
            // goes to the win panel and to both ships.
            ScoreController score = toaDo.score = Add<ScoreController>(data);
            Image background = Img("background", null, 0, 0, null);
            // One stars Text is shared by GameController, the win panel and the countdown ship;
            // the win panel's ship gets the separate earned Text instead.
            Text stars = Txt("stars", null, 2, 5.5f);

            GameObject game = Obj("GameController");
            GameController gm = Add<GameController>(game);
            gm.toaDo = toaDo;
            gm.bG = background;
            gm.bg1 = Sp("background1");
            gm.bg2 = Sp("background2");
            gm.bg3 = Sp("background3");
            gm.tx_star = stars;

            // The pointer waits below the screen, started with the scene; a press on a dot brings it.
            GameObject pointer = Obj("pointer", null, 0, -10);
            pointer.tag = "dotDrawing";
            SpriteRenderer pointerSprite = Add<SpriteRenderer>(pointer);
            pointerSprite.sprite = Sp("pointer");
            // sortingOrder 1 sets the pointer's sprite one step above the default order of 0 that
            // the dots keep.
            pointerSprite.sortingOrder = 1;
            Col(pointer, 0.1f);
            dotDrawing drawing = Add<dotDrawing>(pointer);
            drawing.gm = gm;
            drawing.ln_doteDrawing = Add<LineRenderer>(pointer);
            drawing.dotMaterial = new Material { name = "pointerLine" };
            gm.dotDraw = pointer;

            GameObject dot = Obj("dot");
            dot.tag = "dot";
            Add<SpriteRenderer>(dot).sprite = Sp("dot");
            Col(dot, 0.3f);
            // The dot template's controller passes through Engine.Prefab, and drawing is set on
            // what Prefab returns.
            gm.dot = Engine.Prefab(Add<dotController>(dot));
            gm.dot.drawing = drawing;
            GameObject line = Obj("line");
            Add<LineRenderer>(line);
            lineController lc = Add<lineController>(line);
            lc.lineMaterial = new Material { name = "line" };
            lc.mt = Add<mtController>(Spr("arrow", line.transform, 0, 0, "arrow").gameObject);
            // The line template carries a LineRenderer, its own material and an arrow child with
            // an mtController.
            gm.line = Engine.Prefab(lc);

            // The hint buttons sit in the top row at y 5.5, beside the stars text at x 2.
            Btn("hint", null, -2, 5.5f, gm.OnbuttonHint);
            Btn("oneHint", null, -1, 5.5f, gm.OnButtonOneHint);
            // The note and rate panels start hidden. GameController and GameOverController hold
            // the same rate panel object, and so does the win panel through ratePn.
            gm.panelNote = Obj("pn_note", null, 0, 0, false);
            Txt("noteText", gm.panelNote.transform, 0, 0.5f, "Not enough stars");
            Btn("note", gm.panelNote.transform, 0, -0.5f, gm.OnButtonNote);
            gm.pn_rate = Obj("pn_rate", null, 0, 0, false);
            Txt("rateText", gm.pn_rate.transform, 0, 0.5f, "Rate this game?");
            Btn("rate", gm.pn_rate.transform, -1, -0.5f, gm.onButtonRate);
            Btn("later", gm.pn_rate.transform, 1, -0.5f, gm.onButtonLater);

            TimeController time = Add<TimeController>(Obj("TimeController"));
            time.gm = gm;
            time.pn = Obj("clock", null, 0, 4.5f);
            // The clock shows three Texts at x -0.5, 0 and 0.5, named hours, seconds and
            // hundredths.
            time.textGio = Txt("hours", time.pn.transform, -0.5f, 4.5f);
            time.TextPhut = Txt("seconds", time.pn.transform, 0, 4.5f);
            time.TextGiay = Txt("hundredths", time.pn.transform, 0.5f, 4.5f);
            gm.timePlay = time;

            particleManager particles = Add<particleManager>(Obj("particleManager"));
            // Five inactive particle objects under particleManager at y 2, with x = i - 2 for i
            // from 0 to 4, giving -2 to 2.
            particles.listParticle = Enumerable.Range(0, 5).Select(i => Obj("particle" + i, particles.transform, i - 2, 2, false)).ToList();
            gm.particleMn = particles;
            Add<DataSetting>(Obj("DataSetting"));

            gm.pn_gameOver = Obj("pn_gameOver", null, 0, 0, false);
            gm.pn_time = Obj("pn_time", null, 0, 4.5f);
            // The countdown ship is built active in pn_time at x -4, while the win panel's ship
            // further down is built inactive.
            ShipController countdown = Ship("timeShip", gm.pn_time.transform, -4, 4.5f, true, gm, time, score, stars);
            countdown.textTime = Txt("timeText", gm.pn_time.transform, 2.5f, 4.5f);

            GameObject win = Obj("WinPanel");
            PanelController panel = Add<PanelController>(win);
            // One hidden object is both GameController's pn_win and the PanelController's pnMain.
            gm.pn_win = panel.pnMain = Obj("pn_win", win.transform, 0, 0, false);
            panel.tx_star = stars;
            panel.score = score;
            panel.ratePn = gm.pn_rate;
            panel.ship2 = countdown;
            panel.shipSprite = countdown.GetComponent<SpriteRenderer>();
            panel.overIm = Img("overlay", panel.pnMain.transform, 0, 0, null);
            // The overlay starts as fully transparent black (alpha 0); the game-over background
            // further down starts as transparent white.
            panel.overIm.color = new Color(0, 0, 0, 0);
            panel.imBg = Img("winBackground", panel.pnMain.transform, 0, 0, null);
            panel.bg1 = Sp("winBackground1");
            panel.bg2 = Sp("winBackground2");
            panel.bg3 = Sp("winBackground3");
            panel.winPn = Txt("winText", panel.pnMain.transform, 6, 2, "Complete!").gameObject;
            panel.ButtonwinPanel = Obj("winButtons", panel.pnMain.transform, 6, -2);
            panel.StarScorePn = Obj("starPanel", panel.pnMain.transform, -6, -3.5f);
            Transform starPanel = panel.StarScorePn.transform;
            // Three star renderers at x -1, 0 and 1 (i - 2 for i from 1 to 3), all starting with
            // the starEmpty sprite.
            SpriteRenderer[] starImages = Enumerable.Range(1, 3).Select(i => Spr("star" + i, starPanel, i - 2, -3.5f, "starEmpty")).ToArray();
            Text earned = Txt("earned", starPanel, 2, -3.5f);
            // The ship's run starts at x -3.6; a star dot is reached after about 0.3 x (40 - timePlay)
            // units, so these stand where ShipController.Start's 25.5, 19 and 16.3 give 1, 2, 3 stars.
            float[] reach = { 1.15f, 3.07f, 3.91f };
            for (int i = 0; i < 3; i++) Col(Obj("dotStar" + (i + 1), starPanel, reach[i], -4.5f), 0.2f);
            // dotStart lies 0.5 to the right of the ship's starting x of -3.6, so it comes before
            // the first star marker at 1.15.
            GameObject start = Obj("dotStart", starPanel, -3.1f, -4.5f);
            start.tag = "dotStart";
            Col(start, 0.2f);
            // startEffect is a child of dotStart at the same point.
            Add<StartController>(start).pt = Obj("startEffect", start.transform, -3.1f, -4.5f);
            ShipController ship = Ship("ship", starPanel, -3.6f, -4.5f, false, gm, time, score, earned);
            Col(ship.gameObject, 0.2f);
            // Both ships are given the same three star renderers, in the same order.
            ship.r1 = countdown.r1 = starImages[0];
            ship.r2 = countdown.r2 = starImages[1];
            ship.r3 = countdown.r3 = starImages[2];
            panel.ship1 = ship;
            Transform buttons = panel.ButtonwinPanel.transform;
            ButtonMain winMain = Add<ButtonMain>(panel.ButtonwinPanel);
            Btn("next", buttons, -1.5f, -2, ship.OnNextLevel);
            Btn("menu", buttons, -0.5f, -2, ship.onButtonMenu);
            // The "again" button has two listeners, added in this order: the ship's
            // OnButtonPlayAgain, then the OnButtonPlayAgain of the win panel's ButtonMain.
            Btn("again", buttons, 0.5f, -2, ship.OnButtonPlayAgain, winMain.OnButtonPlayAgain);
            Btn("share", buttons, 1.5f, -2, ship.onbuttonShare);

            // GameOverController is added to the hidden pn_gameOver panel itself.
            GameOverController over = Add<GameOverController>(gm.pn_gameOver);
            over.imBG = Img("gameOverBackground", gm.pn_gameOver.transform, 0, 0, null);
            over.imBG.color = new Color(1, 1, 1, 0);
            over.tx_timeOut = Txt("timeOut", gm.pn_gameOver.transform, 3, 1, "Time out!").gameObject;
            over.ButtonPN = Obj("gameOverButtons", gm.pn_gameOver.transform, -3, -1);
            over.drawingDot = pointer;
            over.pn_rate = gm.pn_rate;
            ButtonMain main = Add<ButtonMain>(over.ButtonPN);
            Btn("again", over.ButtonPN.transform, -1, -1, main.OnButtonPlayAgain);
            Btn("home", over.ButtonPN.transform, 0, -1, main.OnButtonHome);
            Btn("nextLevel", over.ButtonPN.transform, 1, -1, main.OnButtonLevelNext);
            // GameController and both ships now refer to one game-over panel.
            countdown.pn_gameOver = ship.pn_gameOver = gm.pn_gameOver;
        }

        /// <summary>
        /// Makes a ship object with the ship sprite and a ShipController wired to the shared game,
        /// time and score objects and to the given stars Text. All three of sp1, sp2 and sp3 get
        /// the same starFull sprite.
        /// </summary>
        static ShipController Ship(string name, Transform parent, float x, float y, bool active, GameController gm, TimeController time, ScoreController score, Text stars)
        {
            GameObject g = Obj(name, parent, x, y, active);
            Add<SpriteRenderer>(g).sprite = Sp("ship");
            ShipController ship = Add<ShipController>(g);
            ship.game = gm;
            ship.timePlay = time;
            ship.Score = score;
            ship.tx_star = stars;
            ship.sp1 = ship.sp2 = ship.sp3 = Sp("starFull");
            // The effect child is named after the ship and placed at the ship's own x and y.
            ship.paty = Obj(name + "Effect", g.transform, x, y);
            return ship;
        }
    }
}
