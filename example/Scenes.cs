/*
 * Builds every scene from code when SceneManager raises sceneLoaded: objects shared by all scenes
 * first, then the menu for index 0 or a level for any other index. Start hooks Build and queues
 * scene 0, and the frame it runs applies that load. So Build runs inside Engine.Frame, after the
 * previous scene's unkept roots are destroyed and before any Start or Update.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does what Unity's scene loader would: builds the menu (0) or a level (any other index) from the game's classes.
public static class Scenes
{
    /// <summary>
    /// Starts with one null entry so the first Build finds no prefabs. The five prefabs are then
    /// kept across loads and are only made again once prefabs[0] has been destroyed, as when every
    /// object is cleared.
    /// </summary>
    static GameObject[] prefabs = { null };

    public static void Start()
    {
        // Removing before adding keeps Build subscribed once when Start runs again, as each test
        // does.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static void Build(Scene scene)
    {
        if (!prefabs[0])
        {
            prefabs = new[] { "Player0", "Player1", "Player2", "Player3", "Sparkle" }.Select(n => Make(n, null, false)).ToArray();
            foreach (var p in prefabs) Object.DontDestroyOnLoad(p);
        }
        // These clip names are the ones PlaySFX matches against, so a sound name with no clip here
        // plays nothing.
        Make("Audio").AddComponent<GlobalAudioPlayer>().clips = new[] { new AudioClip { name = "ButtonStart" }, new AudioClip { name = "Coin" } };
        var fader = Make("Fader");
        fader.AddComponent<CanvasGroup>().alpha = 0;
        var game = Make("GameOver").AddComponent<GameOverScrn>();
        (game.fader, game.p0, game.p1, game.p2, game.p3) = (fader.AddComponent<UIFader>(), prefabs[0], prefabs[1], prefabs[2], prefabs[3]);
        Make("Restart", game.gameObject).AddComponent<Image>().gameObject.AddComponent<ButtonFlicker>();
        var gift = Make("Gift");
        gift.tag = "gift";
        Make("Reward", gift, false);
        var canvas = Make("Canvas");
        canvas.AddComponent<UIManager>();
        if (scene.buildIndex == 0)
        {
            Make("Ads").AddComponent<AdControler>();
            var menu = Make("Menu", canvas).AddComponent<MenuControl>();
            (menu.logo, menu.PlayButton, menu.ButtonOpen) = (Make("Logo", menu.gameObject), Make("PlayButton", menu.gameObject), Make("ButtonOpen", menu.gameObject));
            var level = Make("Level", canvas, false).AddComponent<LevelSelected>();
            var pages = Make("Pages", level.gameObject);
            level.scrollRect = pages.AddComponent<ScrollRect>();
            level.scrollRect.content = Make("Content", pages).transform;
            // Six pages, each with an inactive Image child under Content; this count sets the
            // scroll step in SnapScrollRect.SetPage.
            for (int i = 0; i < 6; i++) Make("Image", Make("Page" + i, level.scrollRect.content.gameObject), false);
            level.snapScrollRect = pages.AddComponent<SnapScrollRect>();
            var select = Make("Select", level.gameObject);
            (level.button = select.AddComponent<Button>()).image = select.AddComponent<Image>();
            level.buttonText = Make("Text", select).AddComponent<Text>();
            level.rubyIcon = Make("Ruby", level.gameObject).AddComponent<Image>();
            (level.selectSprite, level.buySprite) = (new Sprite(), new Sprite());
            Make("CharacterSelection", canvas, false);
            var rate = Make("Rate", canvas);
            var stars = Enumerable.Range(0, 5).Select(i => Make("Star" + i, rate)).ToArray();
            var component = rate.AddComponent<rate>();
            // Unity's scene loader sets private [SerializeField] fields.
            foreach (var (field, value) in new (string, object)[] { ("Stars", stars), ("SubmiteButton", Make("Submit", rate)), ("URL", "https://play.google.com/store/apps/details?id=com.example.app") })
            {
                // GetField returns null for a name the class lacks, and SetValue then throws
                // NullReferenceException.
                typeof(rate).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
            }
            // The menu scene ends here, so it has no HUD, pause panel, Player or coins.
            return;
        }
        Make("HUD", canvas);
        Make("pussed", canvas, false);
        Make("Player").tag = "Player";
        for (int i = 1; i <= 2; i++)
        {
            var coin = Make("Coin" + i);
            // Coins sit at x = 3 and x = 6, each given the Sparkle prefab and the clip name Coin
            // that the Audio object holds.
            coin.transform.position = new Vector3(3 * i, 0, 0);
            coin.AddComponent<Rigidbody>();
            var script = coin.AddComponent<coinsScript>();
            (script.pickupEffect, script.pickupSFX) = (prefabs[4], "Coin");
        }
    }
}
