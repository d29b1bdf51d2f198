// The host's part: the three scenes of the build list, made as Unity's scene files would make them, and the
// player's input, a command a line.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Build list in index order: SceneManager.LoadScene(i) in the stubbed engine makes scenes[i],
    /// so 0 is the splash, 1 the menu and 2 the game-loading screen.
    /// </summary>
    static readonly Action[] scenes = { Splash, Menu, GameLoading };

    public static void Main()
    {
        Start();
        string line;
        // Quit is checked before the next line is read, so after a "quit" command the loop stops
        // and leaves the rest of the input unread; it also stops when input ends.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    public static void Start()
    {
        // The size is set before Engine.Start so the first scene's scripts already see 800×480
        // when they lay themselves out.
        Screen.width = 800;
        Screen.height = 480;
        Engine.Start(scenes);
    }

    // Carries out one command, then prints what the screen shows.
    public static string Command(string line)
    {
        var words = line.Split(' ');
        // Looked up once, before the command runs; it is null outside the menu scene, so the ?.
        // calls below make menu commands do nothing there.
        var menu = Object.FindObjectOfType<Menu_1>();
        // Every command that parses runs at least one frame, so its effect shows in the printed
        // state.
        var frames = 1;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become frames at 60 a second, truncated: "wait 0.1" gives 6 frames
                    // and "wait 6" gives 360; zero or a negative number runs none.
                    frames = (int)(float.Parse(words[1]) * 60);
                    break;
                case "options":
                    menu?.Options();
                    break;
                case "start":
                    menu?.StartGame();
                    break;
                case "quit":
                    menu?.Quit();
                    break;
                case "volume":
                    // Goes through the stub Slider's setter, which clamps to its range and calls
                    // the listeners only when the value actually changes.
                    menu?.musicLevel.value = float.Parse(words[1]);
                    break;
                case "click":
                    // With any second word the tap's raycast hits the option panel; a bare "click"
                    // hits the menu's own object.
                    menu?.OnPointerClick(new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = words.Length > 1 ? menu.optionPanel.gameObject : menu.gameObject } });
                    break;
                case "ok":
                    Object.FindObjectOfType<LoadGameScene>()?.DisableCheckConnect();
                    break;
                case "resize":
                    Screen.width = int.Parse(words[1]);
                    Screen.height = int.Parse(words[2]);
                    break;
                default:
                    // Unknown words, and an empty line (Split gives one empty word), fall through
                    // to the help text below.
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
        {
            return "commands: wait S, options, start, quit, volume V, click panel, click, ok, resize W H";
        }
        // A scene load asked for during the command is made at the start of the first frame, where
        // Engine.Frame loads before running scripts.
        for (; frames > 0; frames--)
        {
            Engine.Frame();
        }
        return Show();
    }

    /// <summary>
    /// The first scene script found decides the report: splash, then menu, else the game-loading
    /// screen; music is the first AudioSource in the world.
    /// </summary>
    static string Show()
    {
        var splash = Object.FindObjectOfType<StartLoading>();
        var menu = Object.FindObjectOfType<Menu_1>();
        var loading = Object.FindObjectOfType<LoadGameScene>();
        var music = Object.FindObjectOfType<AudioSource>();
        if (splash != null)
        {
            return "splash: background alpha " + splash.backGround.color.a.ToString("0.00");
        }
        if (menu != null)
        {
            return "menu: options " + (menu.optionsEnabled ? "open" : "closed") + ", music volume " + music.volume;
        }
        return "game loading: bar " + loading.loadBar.value + ", check connection " + (loading.checkConnection.gameObject.activeSelf ? "shown" : "hidden")
            + ", playing " + (music.isPlaying ? music.clip.name : "nothing");
    }

    /// <summary>
    /// The GameObject constructor adds its RectTransform before T, so
    /// GetComponent&lt;RectTransform&gt; works on every object made here.
    /// </summary>
    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// The order of Make calls is the order of the world's objects, which is the order
    /// FindObjectOfType searches.
    /// </summary>
    static void Splash()
    {
        Make<UIResizer>("UIResizer");
        // These two values reach the printed Java init and Flurry build calls that the splash
        // tests check.
        Make<WhiteSDK>("WhiteSDK").ApplicationID = "app-id";
        Make<FlurryManager>("FlurryManager").flurryKey = "flurry-key";
        var splash = Make<StartLoading>("Splash");
        splash.backGround = Make<Image>("BackGround");
        splash.loadingText = Make<Text>("LoadingText");
        splash.circleLoad = Make<Image>("CircleLoad");
        splash.animSpeed = 0.005f;
    }

    static void Menu()
    {
        var menu = Make<Menu_1>("Menu");
        menu.start = Make<Button>("Start");
        menu.options = Make<Button>("Options");
        menu.quit = Make<Button>("Quit");
        menu.optionPanel = Make<Image>("OptionPanel");
        menu.logo = Make<Image>("Logo");
        menu.musicLevel = Make<Slider>("MusicLevel");
        menu.volumeText = Make<Text>("VolumeText");
        menu.graphic = Make<Toggle>("Graphic");
        menu.blur = Make<Toggle>("Blur");
        menu.mute = Make<Toggle>("Mute");
        menu.musicPlayer = Make<AudioSource>("MusicPlayer");
    }

    static void GameLoading()
    {
        var loading = Make<LoadGameScene>("GameLoading");
        loading.loadingText = Make<Text>("LoadingText");
        loading.loadBar = Make<Slider>("LoadBar");
        // With a maximum of 100 the bar holds percentages; the stub Slider clamps anything above
        // it.
        loading.loadBar.maxValue = 100;
        loading.animSpeed = 0.005f;
        // The name is what Show prints as "playing GameMusic" once the music player takes this
        // clip.
        loading.clip = new AudioClip { name = "GameMusic" };
        loading.checkConnection = Make<Image>("CheckConnection");
    }
}
