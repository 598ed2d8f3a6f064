/*
 * Builds the game's scene in code and drives it as a player would. Build resets the engine host
 * and creates every object inactive. It then wires fields across the sound player, torch, ground,
 * three items, Main, the menu switchers and the sound button, and activates chosen roots in a
 * fixed order so their Awake calls run. Tap sends a button name to SelectLevel or Main, depending
 * on whether the menu panel is active, and each accepted tap runs one frame. Wait runs whole
 * frames through EngineHost, and Screen reads the result back as one line of text.
 */
using System;
using UnityEngine;

/// <summary>
/// The scene the editor would hold, built in code with the game's own components and their public
/// fields set, and the buttons the player taps. The example and the tests share it.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Frames are fixed at 1/30 s, so Wait turns time into a whole number of frames, for example
    /// 0.1 s into 3.
    /// </summary>
    public const float FrameSeconds = 1f / 30;
    public const string Commands = "menu: left, right, bg-left, bg-right, play; level: 1, 2, 3, back; both: sound, wait SECONDS";

    public SoundPlayer soundPlayer;
    public Main main;
    public SelectLevel selectLevel;
    public Item[] items;
    public SpriteAnimation animation;
    public UITexture ground;
    public ToggleImage soundToggle;
    public UIButton soundButton;

    /// <summary>
    /// Drops the old scene and builds a new one. Objects are made inactive and switched on once
    /// their fields are set, so each Awake sees what a loaded scene would give it.
    /// </summary>
    public static GameScene Build()
    {
        // Clearing the host's object list stops frames from reaching objects of an earlier Build.
        EngineHost.Reset();
        GameScene s = new GameScene();

        GameObject player = Inactive("SoundPlayer");
        s.soundPlayer = player.AddComponent<SoundPlayer>();
        s.soundPlayer.oneShotSoundsSource = player.AddComponent<AudioSource>();
        s.soundPlayer.loopSoundSource = player.AddComponent<AudioSource>();
        s.soundPlayer.sources = new[] { s.soundPlayer.oneShotSoundsSource, s.soundPlayer.loopSoundSource };

        GameObject torch = Inactive("CameraTorch");
        torch.AddComponent<CameraTorch>();

        s.ground = Inactive("Ground").AddComponent<UITexture>();
        s.items = new[] { NewItem("Blaster", s.ground), NewItem("Siren", s.ground), NewItem("Car", s.ground) };

        Item blaster = s.items[0];
        blaster.action1Sound = new AudioClip { name = "laser" };
        blaster.actionTimer = 1;
        blaster.action2Sound = new AudioClip { name = "hum" };
        blaster.activeSprite = new Sprite { name = "blaster-lit" };

        Item siren = s.items[1];
        siren.action1Loop = true;
        siren.action1Sound = new AudioClip { name = "siren" };
        // The siren holds the very AudioClip object the blaster uses for its second action.
        siren.action2Sound = blaster.action2Sound;
        GameObject lights = Inactive("SirenLights");
        lights.transform.parent = siren.transform;
        s.animation = lights.AddComponent<SpriteAnimation>();
        s.animation.sprites = new[] { new Sprite { name = "siren-0" }, new Sprite { name = "siren-1" }, new Sprite { name = "siren-2" } };
        lights.AddComponent<UI2DSprite>().sprite2D = s.animation.sprites[0];
        s.animation.framesPerSecond = 4;
        siren.action1Animation = s.animation;

        Item car = s.items[2];
        car.groundAutoScroll = true;
        car.scrollSpeed = 0.5f;
        car.action2Sound = new AudioClip { name = "engine" };

        GameObject mainObject = Inactive("Main");
        s.main = mainObject.AddComponent<Main>();
        // Levels follow the item order, and the item switcher below is built from the same array,
        // so a preview's index names the same item in both.
        s.main.levels = Array.ConvertAll(s.items, i => i.gameObject);
        s.main.bgTextures = new[] { new Texture2D { name = "desert" }, new Texture2D { name = "city" } };

        GameObject panel = Inactive("MenuPanel");
        s.selectLevel = Inactive("SelectLevel").AddComponent<SelectLevel>();
        s.selectLevel.menuPanel = panel;
        s.selectLevel.items = Switcher(panel, Array.ConvertAll(s.items, i => i.gameObject.name));
        s.selectLevel.backgrounds = Switcher(panel, Array.ConvertAll(s.main.bgTextures, t => t.name));

        GameObject button = Inactive("SoundButton");
        s.soundButton = button.AddComponent<UIButton>();
        s.soundToggle = button.AddComponent<ToggleImage>();
        s.soundToggle.button = s.soundButton;
        s.soundToggle.trueSpriteName = "sound-on";
        s.soundToggle.falseSpriteName = "sound-off";

        // Each SetActive(true) wakes that object's components in this order, so the SoundPlayer's
        // Awake runs before Main's and SelectLevel's; the item objects and the siren lights are
        // not in the list and stay inactive here.
        foreach (GameObject go in new[] { player, torch, s.ground.gameObject, mainObject, panel, s.selectLevel.gameObject, button })
            go.SetActive(true);
        return s;
    }

    /// <summary>
    /// GameObject's constructor makes objects active, so this switches them off at once;
    /// AddComponent on an inactive object then holds back Awake until SetActive(true).
    /// </summary>
    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static Item NewItem(string name, UITexture ground)
    {
        GameObject go = Inactive(name);
        // One Sprite serves as both the shown picture and the item's normal sprite, named in lower
        // case, as "blaster" for "Blaster".
        Sprite picture = new Sprite { name = name.ToLowerInvariant() };
        go.AddComponent<UI2DSprite>().sprite2D = picture;
        Item item = go.AddComponent<Item>();
        item.normalSprite = picture;
        item.groundTexture = ground;
        return item;
    }

    /// <summary>
    /// Each preview becomes a child named after it under a parent placed in the panel; only child 0
    /// starts active, so with Blaster, Siren and Car the menu first shows Blaster.
    /// </summary>
    static LevelItem Switcher(GameObject panel, string[] previews)
    {
        LevelItem switcher = new LevelItem { parent = new GameObject("Switcher"), children = new GameObject[previews.Length] };
        switcher.parent.transform.parent = panel.transform;
        for (int i = 0; i < previews.Length; i++)
        {
            switcher.children[i] = new GameObject(previews[i]);
            switcher.children[i].transform.parent = switcher.parent.transform;
            switcher.children[i].SetActive(i == 0);
        }
        return switcher;
    }

    /// <summary>
    /// Taps a button as the scene's button would, then runs a frame. False when the screen shows
    /// no such button.
    /// </summary>
    public bool Tap(string button)
    {
        // The screen is read once before the branch, so a tap acts on the screen shown when it
        // began; "sound" works on either screen, and an unknown name returns false without running
        // a frame.
        bool menu = selectLevel.menuPanel.activeSelf;
        if (menu && button == "left")
            selectLevel.ItemLeft();
        else if (menu && button == "right")
            selectLevel.ItemRight();
        else if (menu && button == "bg-left")
            selectLevel.BackgroundLeft();
        else if (menu && button == "bg-right")
            selectLevel.BackgroundRight();
        else if (menu && button == "play")
            selectLevel.Play();
        else if (!menu && button == "1")
            main.Action1();
        else if (!menu && button == "2")
            main.Action2();
        else if (!menu && button == "3")
            main.Action3();
        else if (!menu && button == "back")
            main.CloseLevel();
        else if (button == "sound")
        {
            soundToggle.OnClick();
            // Muting takes the inverse of the toggle's State as read after OnClick, so a true
            // State leaves sounds on.
            SoundPlayer.Instance.MuteSounds(!soundToggle.State);
        }
        else
            return false;
        Wait(0);
        return true;
    }

    /// <summary>
    /// Runs frames of FrameSeconds for the given time, and at least one.
    /// </summary>
    public void Wait(float seconds)
    {
        // 0.02 s is 0.6 frames and rounds to 1, and 0.1 s is 3 frames; Math.Max lifts zero or
        // negative seconds to one frame, which is how Tap's Wait(0) runs exactly one.
        for (int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds)); frames > 0; frames--)
            EngineHost.Frame(FrameSeconds);
    }

    public string Screen()
    {
        string sound = " | sound button: " + soundButton.normalSprite;
        if (selectLevel.menuPanel.activeSelf)
            return "menu: item " + Shown(selectLevel.items) + ", background " + Shown(selectLevel.backgrounds) + sound;
        // Out of the menu, the line reports the level's item and ground texture, the item's
        // sprite, the lights' frame or "-" for an item with no animation, and the ground's scroll
        // offset.
        Item item = main.currentItemScript;
        return "level: " + item.gameObject.name + " on " + item.groundTexture.mainTexture.name
            + ", sprite " + Shown(item) + ", frame " + (item.action1Animation ? Shown(item.action1Animation) : "-")
            + ", ground y " + item.groundTexture.uvRect.y.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + sound;
    }

    static string Shown(Component picture)
    {
        // A sprite that is null or destroyed tests false, so the name falls back to "none".
        Sprite sprite = picture.GetComponent<UI2DSprite>().sprite2D;
        return sprite ? sprite.name : "none";
    }

    static string Shown(LevelItem switcher)
    {
        return Array.Find(switcher.children, c => c.activeSelf).name;
    }
}
