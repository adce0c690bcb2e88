/*
 * Registers one loader per level name with the engine and builds that level's objects in code when
 * it loads, wiring their fields to one another. Every loader empties Buttons before building, so
 * the host's press command only reaches the current level's handlers. Title, Game_Clear and
 * GameOver each get a KeySceanState aimed at the next level, and only Title also registers
 * StartButton and QuitButton. GameMain builds the camera, the HUD under Canvas, the bomb with its
 * gimmick rows, covers and timer, and the answer, next button, state and music objects. Register
 * must run before Engine.Load, whose lookup of an unregistered name throws.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The scenes that Unity loads from its scene files, built here in code: only the objects that the
/// scripts look up or are handed, with their inspector values. Art is blank named placeholders.
/// </summary>
public static class Scenes {

    // The UI buttons of the current scene and what a click on each calls.
    public static Dictionary<string, Action> Buttons = new Dictionary<string, Action>();

    /// <summary>
    /// Indexing Loaders replaces an earlier entry of the same name, so calling this again does no
    /// harm.
    /// </summary>
    public static void Register()
    {
        Add("Title", () => KeyScean("GameMain", true));
        Add("GameMain", GameMain);
        Add("Game_Clear", () => KeyScean("Title", false));
        Add("GameOver", () => KeyScean("Title", false));
    }

    static void Add(string name, Action build)
    {
        Engine.Loaders[name] = () => { Buttons.Clear(); build(); };
    }

    static void KeyScean(string next, bool title)
    {
        KeySceanState state = new GameObject("SceanState").AddComponent<KeySceanState>();
        state.KeySetting = true;
        state.MouseSetting = true;
        state.ButtonName = "space";
        state.SceanName = next;
        // Game_Clear and GameOver leave here, so their scenes register no buttons for the host to
        // press.
        if (!title) return;
        // The quit handler is set on the title.
        Button("StartButton", state.OnButtonClick);
        Button("QuitButton", state.OnButtonQuit);
    }

    /// <summary>
    /// The object gets no renderer, so the engine's ray never hits it; the host reaches the handler
    /// only through press, which also needs GameObject.Find to find this name active.
    /// </summary>
    static GameObject Button(string name, Action click)
    {
        Buttons[name] = click;
        return new GameObject(name);
    }

    static void GameMain()
    {
        // Index i holds the sprite for digit i and index 10 the colon; the timer and the answer
        // below index into this list.
        List<Sprite> numbers = "0123456789:".Select(c => Art<Sprite>(c.ToString())).ToList();
        Material flash = Art<Material>("flash");

        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0.0f, 0.0f, -10.0f);

        // The HUD, above the bomb.
        GameObject canvas = new GameObject("Canvas");
        // Children of the canvas are placed relative to this, so LifeBase at local (-6, -14) sits
        // at world (-6, -6).
        canvas.transform.position = new Vector3(0.0f, 8.0f, 0.0f);
        UIManager ui = canvas.AddComponent<UIManager>();
        ui.MaxPhase = 3;
        ui.ClearScene = "Game_Clear";
        ui.PhaseNumber = Child("PhaseNumber", canvas, -5.0f, 0.0f);
        // Banners are prefabs kept out of Engine.Objects, so neither Find nor the ray sees them
        // until they are instantiated.
        ui.PhaseNumber.AddComponent<PhaseRender>().PhaseObject = Banners("Phase1", "Phase2", "Phase3", "Phase4");
        ui.TurnLogo = Child("TurnLogo", canvas, 5.0f, 0.0f);
        TurnRender turn = ui.TurnLogo.AddComponent<TurnRender>();
        turn.Turn = new List<Turn> { Turn.Commentator, Turn.Player };
        turn.TurnObject = Banners("CommentatorTurn", "PlayerTurn");
        ui.OrdarBase = Child("Order", canvas, 0.0f, 0.0f);
        Ordar ordar = ui.OrdarBase.AddComponent<Ordar>();
        ordar.CommentatorOrdarSprite = Banners("CommentatorOrder1", "CommentatorOrder2");
        ordar.PlayerOrdarSprite = Banners("PlayerOrder")[0];
        Life life = Child("LifeBase", canvas, -6.0f, -14.0f).AddComponent<Life>();
        life.LifeNum = 3;
        life.LifeObjPref = Banners("LifeIcon")[0];
        life.GameOver = "GameOver";

        // The bomb: three rows of gimmicks, the covers in front of the lower two, and the timer.
        GameObject bomb = new GameObject("Bomb");
        BombManager bombManager = bomb.AddComponent<BombManager>();
        // Instantiate copies fields as they are, so each Explosion clone's explodeSystem still
        // points at this one Fire prefab.
        bombManager.explodeParticlePref = Engine.Prefab("Explosion");
        bombManager.explodeParticlePref.AddComponent<explodeSystem>().fireObjectPref = Engine.Prefab("Fire");
        bombManager.explosionAudioClip = Art<AudioClip>("explosion");
        bombManager.resetInterval = 3.0f;
        // The counts 4, 3, 3 equal the sizes of the button, wire and key rows built just below.
        bomb.AddComponent<BombStateManager>().takeProcess = new List<int> { 4, 3, 3 };
        bomb.AddComponent<BombRandomizer>();
        bomb.AddComponent<AudioSource>();
        List<GameObject> buttons = Row<GimmickButton>("Buttons", "Button", 4, 3.0f, bomb, flash);
        List<GameObject> wires = Row<GimmickLine>("Wires", "Wire", 3, 0.0f, bomb, flash);
        List<GameObject> keys = Row<GimmickButton>("Keys", "Key", 3, -3.0f, bomb, flash);
        foreach (GameObject wire in wires)
        {
            // Each cut wire starts inactive, so Find, the ray and the host's show command skip it
            // until it is set active.
            GameObject cut = Child("CutWire", wire, 0.0f, 0.0f);
            cut.AddComponent<MeshRenderer>().material = Art<Material>("cut");
            cut.SetActive(false);
        }
        bombManager.bomGimmick = buttons.Concat(wires).Concat(keys).ToList();
        Cover<GimmickCodeCover>("CodeCover", 0.0f, bomb);
        Cover<GimmickKeyCover>("KeyCover", -3.0f, bomb);

        GameObject timer = Child("Timer", bomb, 0.0f, 5.5f);
        BombTimer bombTimer = timer.AddComponent<BombTimer>();
        bombTimer.NumberObjects = numbers;
        // 03:00:00 until the countdown first draws.
        bombTimer.Sprite = new[] { -3.0f, -2.0f, -0.5f, 0.5f, 2.0f, 3.0f }.Select((x, i) => Digit("Digit" + (i + 1), timer, x, numbers[i == 1 ? 3 : 0])).ToList();
        bombTimer.Coron = new[] { -1.25f, 1.25f }.Select((x, i) => Digit("Coron" + (i + 1), timer, x, numbers[10])).ToList();
        bombTimer.tickTackAudioClip = Art<AudioClip>("tick");
        timer.AddComponent<AudioSource>();
        ui.Timer = timer;

        CommentetorAnswer answer = Child("CommentatorAnswer", canvas, 0.0f, 0.0f).AddComponent<CommentetorAnswer>();
        answer.FirstButtons = buttons;
        answer.SecondLines = wires;
        answer.ThirdKeys = keys;
        answer.SpriteNumbers = numbers.GetRange(1, 4);
        answer.Canvas = canvas;
        answer.SpriteObject = Banners("Label")[0];
        answer.Ordar = ui.OrdarBase;
        ui.commentAnswer = answer.gameObject;
        // SetParent keeps the world position, so NextButton, made at the origin, ends at local (0,
        // -8, 0) under the canvas at y 8.
        GameObject next = Button("NextButton", ui.NextPhase);
        next.transform.SetParent(canvas.transform);
        next.AddComponent<NextButton>().Canvas = canvas;

        GameMainSceanState state = new GameObject("GameState").AddComponent<GameMainSceanState>();
        state.ObjectName = new List<string> { "Game_Clear", "GameOver" };
        state.dTimeLimit = 3.0f;
        GameObject bgm = new GameObject("BGM");
        bgm.AddComponent<BGM>();
        bgm.AddComponent<AudioSource>().clip = Art<AudioClip>("intro");
        // GetComponent returns the first AudioSource, so these two lines set the intro clip before
        // the second source is added; 44100 samples at 44100 a second is one second.
        bgm.GetComponent<AudioSource>().clip.samples = 44100;
        bgm.GetComponent<AudioSource>().clip.frequency = 44100;
        bgm.AddComponent<AudioSource>().clip = Art<AudioClip>("loop");
    }

    static T Art<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    static GameObject Child(string name, GameObject parent, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(x, y, 0.0f);
        return child;
    }

    // Prefabs that show a sprite of their own name.
    static List<GameObject> Banners(params string[] names)
    {
        return names.Select(name =>
        {
            GameObject prefab = Engine.Prefab(name);
            prefab.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
            return prefab;
        }).ToList();
    }

    static GameObject Digit(string name, GameObject timer, float x, Sprite sprite)
    {
        GameObject digit = Child(name, timer, x, 0.0f);
        digit.AddComponent<SpriteRenderer>().sprite = sprite;
        return digit;
    }

    // A row of gimmicks two units apart under its GimmickGroup.
    static List<GameObject> Row<T>(string group, string name, int count, float y, GameObject bomb, Material flash) where T : GimmickObject
    {
        GameObject row = Child(group, bomb, 0.0f, y);
        row.AddComponent<GimmickGroup>();
        return Enumerable.Range(0, count).Select(i =>
        {
            // x = 2i - (count - 1) centers the row on the bomb: four gimmicks sit at -3, -1, 1 and
            // 3, three at -2, 0 and 2.
            GameObject gimmick = Solid(name + (i + 1), row, 2.0f * i - (count - 1), "click");
            T script = gimmick.AddComponent<T>();
            script.flashMaterial = flash;
            // This reads the clip from the AudioSource that Solid added, so Solid must run before
            // this line or audio is null.
            script.actuationAudioClip = script.audio.clip;
            return gimmick;
        }).ToList();
    }

    static void Cover<T>(string name, float y, GameObject bomb) where T : BaseGimmickCover
    {
        GameObject cover = Solid(name, bomb, 0.0f, "slide");
        // The cover sits at z -1 in front of its row; with scale 6 x 1.2 x 0.5 its box spans x -3
        // to 3 and z -1.25 to -0.75, so a camera ray along +z meets it before any three-gimmick
        // row behind, whose unit boxes reach x -2.5 to 2.5.
        cover.transform.localPosition = new Vector3(0.0f, y, -1.0f);
        cover.transform.localScale = new Vector3(6.0f, 1.2f, 0.5f);
        T script = cover.AddComponent<T>();
        script.actuationAudioClip = script.audio.clip;
    }

    static GameObject Solid(string name, GameObject parent, float x, string clip)
    {
        GameObject solid = Child(name, parent, x, 0.0f);
        // The MeshRenderer makes the object a target for the engine's raycast, with a box taken
        // from its localScale.
        solid.AddComponent<MeshRenderer>().material = Art<Material>("default");
        solid.AddComponent<AudioSource>().clip = Art<AudioClip>(clip);
        return solid;
    }
}
