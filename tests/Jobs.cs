/*
 * Runs the game's scripts on the Engine frame loop under xUnit. The constructor resets shared
 * static state and rebuilds the menu, and each test calls the scripts' public methods directly.
 * Tests move time with Engine.Frame or Frames, then check objects, saved values and lines captured
 * from the console. Objects, PlayerPrefs and the ad result are static and shared, so test
 * parallelization is turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
    const string Store = "OpenURL https://play.google.com/store/apps/details?id=com.example.app";
    readonly StringWriter output = new StringWriter();

    public Jobs()
    {
        // Destroying every object, the kept prefabs too, makes the next Build create new prefabs.
        foreach (var g in Engine.objects.ToList()) UnityEngine.Object.Destroy(g);
        PlayerPrefs.DeleteAll();
        // Without this, the static instance from an earlier test would carry into this one.
        AdControler.instance = null;
        Advertisement.result = ShowResult.Finished;
        // Output is captured before Scenes.Start, so lines printed while the menu starts are
        // counted too.
        Console.SetOut(output);
        Scenes.Start();
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static GameOverScrn Game => Get<GameOverScrn>("GameOver");
    /// <summary>
    /// Uses Object's bool conversion: false when no active object has that name.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static string At(string name) => GameObject.Find(name).transform.position.ToString();
    static int Scene => SceneManager.GetActiveScene().buildIndex;
    static int Coins => CurrencyController.GetBalance();
    int Printed(string line) => output.ToString().Split(Environment.NewLine).Count(l => l == line);

    static void Load(int scene)
    {
        // LoadScene only queues the index; the Frame call applies it and builds the scene.
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void ToLevel()
    {
        // The tests expect playyy to queue a scene load, which the following frame applies.
        Game.playyy();
        Engine.Frame();
    }

    static LevelSelected OpenPicker()
    {
        Game.Ply();
        Engine.Frames(0.14f);
        return Get<LevelSelected>("Level");
    }

    static bool Marker(int page) => Get<ScrollRect>("Pages").content.GetChild(page).Find("Image").gameObject.activeSelf;

    [Fact]
    public void MenuStartUp()
    {
        Assert.Equal(new[] { 100f, 200f, 10f }, new[] { "hp", "mana", "saiyan" }.Select(PlayerPrefs.GetFloat));
        // The product is 1 only when each line was printed exactly once.
        Assert.Equal(1, Printed("Resolution 1280x720 windowed") * Printed("Ads initialized YOUR_ANDROID_GAME_ID"));
        Assert.False(Shown("Submit") || Shown("Star0"));
        Engine.Frames(1);
        // After 50 frames the logo is in place while the play button has not moved; it arrives
        // within the next 10 frames.
        Assert.Equal(("(1059, 374, 0)", "(0, 0, 0)"), (At("Logo"), At("PlayButton")));
        Engine.Frames(0.2f);
        Assert.Equal("(1059, 374, 0)", At("PlayButton"));
        Engine.Frames(0.5f);
        // ButtonOpen is still moving at 1.7 seconds and is in place by 2.02 seconds.
        Assert.NotEqual("(5.42, -2.67, 0)", At("ButtonOpen"));
        Engine.Frames(0.32f);
        Assert.Equal("(5.42, -2.67, 0)", At("ButtonOpen"));
    }

    [Fact]
    public void MenuStartUpKeepsAStoredValue()
    {
        PlayerPrefs.SetFloat("hp", 50);
        Load(0);
        Assert.Equal(50, PlayerPrefs.GetFloat("hp"));
    }

    [Fact]
    public void OneAdController()
    {
        var first = AdControler.instance;
        Load(0);
        // Reloading the menu builds a second Ads object, yet only the first controller and a
        // single Ads object remain.
        Assert.Same(first, AdControler.instance);
        Assert.Single(Engine.objects, g => g.name == "Ads");
    }

    [Fact]
    public void Quit()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Game.QUITE();
        // One Quit line comes from Escape during the frame, the other from QUITE.
        Assert.Equal(2, Printed("Quit"));
    }

    [Fact]
    public void Play()
    {
        Game.Ply();
        Assert.Equal(1, Printed("Sound ButtonStart at (0, 0, 0)"));
        Engine.Frames(0.1f);
        Assert.True(!Shown("Menu") && Shown("Level"));
        Engine.Frames(1);
        Assert.Equal(1, Get<CanvasGroup>("Fader").alpha);
    }

    [Fact]
    public void CharacterScreen()
    {
        Game.selectcaracter();
        Assert.True(!Shown("Menu") && Shown("CharacterSelection"));
        Game.SelectPlayer2(Game.p2);
        Assert.Same(Game.p2, GlobalPlayerData.Player2Prefab);
    }

    [Fact]
    public void LevelPicker()
    {
        // Unlocking level 2 also selects it, so the picker opens on page 2: 2 / 5 = 0.4 with six
        // pages.
        CUtils.SetlevelUnlock(2);
        CurrencyController.CreditBalance(60);
        var level = OpenPicker();
        var text = Get<Text>("Text");
        Assert.Equal((0.4f, "UNLOCKED"), (Get<ScrollRect>("Pages").horizontalNormalizedPosition, text.text));
        // Markers show only on the unlocked pages, 0 and 2.
        Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 2 }.Select(Marker));
        level.snapScrollRect.SetPage(1);
        Assert.Equal("50", text.text);
        level.SelectTypeClick();
        // Buying page 1 for 50 leaves 60 − 50 = 10 coins, and level 1 ends up selected and
        // unlocked.
        Assert.Equal((10, 1, "UNLOCKED", true), (Coins, CUtils.GetLevel(), text.text, Marker(1)));
        level.snapScrollRect.SetPage(0);
        Assert.Equal("SELECT", text.text);
        level.SelectTypeClick();
        Assert.Equal(0, CUtils.GetLevel());
        level.delte();
        Assert.Empty(PlayerPrefs.values);
    }

    [Fact]
    public void LevelPastThePricesCosts400AndTooFewCoinsChangeNothing()
    {
        CurrencyController.CreditBalance(399);
        var level = OpenPicker();
        level.snapScrollRect.SetPage(5);
        // With 399 coins nothing is bought; one more coin meets the price of 400 and leaves 0.
        level.SelectTypeClick();
        Assert.Equal((399, false, "400"), (Coins, CUtils.IsLevelUnlocked(5), Get<Text>("Text").text));
        CurrencyController.CreditBalance(1);
        level.SelectTypeClick();
        Assert.Equal((0, 5), (Coins, CUtils.GetLevel()));
    }

    [Fact]
    public void StartTheGame()
    {
        // A stored Shoop of 1 is expected to fill GlobalPlayerData.Player1Prefab and load scene 1.
        PlayerPrefs.SetInt("Shoop", 1);
        var player = Game.p1;
        ToLevel();
        Assert.Equal(1, Scene);
        Assert.Same(player, GlobalPlayerData.Player1Prefab);
    }

    [Fact]
    public void StartTheGameAtTheSavedSceneAndNotForAnUnknownCharacter()
    {
        PlayerPrefs.SetInt("SavedScene", 2);
        ToLevel();
        Assert.Equal(2, Scene);
        Load(0);
        // With Shoop at 4, ToLevel is expected to stay on scene 0.
        PlayerPrefs.SetInt("Shoop", 4);
        ToLevel();
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void PauseAndResume()
    {
        ToLevel();
        Game.RE();
        Assert.True(Shown("pussed") && Time.timeScale == 0);
        Game.REsum();
        Assert.True(!Shown("pussed") && Time.timeScale == 1);
    }

    [Fact]
    public void Restart()
    {
        ToLevel();
        var game = Game;
        game.RestartLevel();
        Assert.Equal(1, Printed("Sound ButtonStart at (0, 0, 0)") * Printed("Ad shown video"));
        // The Image is hidden during the call. The old GameOver object still lives after 14 frames
        // and has been replaced in scene 1 after 16.
        Assert.False(Get<Image>("Restart").enabled);
        Engine.Frames(0.28f);
        Assert.True(game);
        Engine.Frames(0.04f);
        Assert.True(!game && Game && Scene == 1);
    }

    [Fact]
    public void RestartTappedTwiceRunsOnce()
    {
        ToLevel();
        Game.RestartLevel();
        // A second tap 0.1 seconds later must not show a second ad.
        Engine.Frames(0.1f);
        Game.RestartLevel();
        Assert.Equal(1, Printed("Ad shown video"));
    }

    [Fact]
    public void Home()
    {
        ToLevel();
        Game.Home();
        Engine.Frames(0.34f);
        // After 17 frames the menu is loaded, SavedScene holds 1 and one rewardedVideo ad was
        // shown.
        Assert.Equal((0, 1, 1), (Scene, PlayerPrefs.GetInt("SavedScene"), Printed("Ad shown rewardedVideo")));
        ToLevel();
        Game.RE();
        Game.HOMEpausse();
        Engine.Frame();
        // Going home from the pause screen is expected to put timeScale back to 1.
        Assert.Equal((0, 1f, 1), (Scene, Time.timeScale, Printed("Ad shown video")));
    }

    [Fact]
    public void RewardedVideo()
    {
        Game.shhowred();
        // With the default Finished result, the reward gives 100 coins, plays ButtonStart once and
        // shows Reward.
        Assert.Equal((100, 1, true), (Coins, Printed("Sound ButtonStart at (0, 0, 0)"), Shown("Reward")));
    }

    [Fact]
    public void RewardedVideoSkippedOrFailedGivesNothing()
    {
        Advertisement.result = ShowResult.Skipped;
        Game.shhowred();
        Advertisement.result = ShowResult.Failed;
        Game.shhowred();
        Assert.Equal((0, 1, 1, false), (Coins, Printed("ad skipped"), Printed("ad failed"), Shown("Reward")));
    }

    [Fact]
    public void CoinPickup()
    {
        ToLevel();
        // The player is 0.5 from Coin1 at (3, 0, 0) and about 3.04 from Coin2. So only Coin1 is
        // taken, giving 5 coins, its sound and a Sparkle clone at its position.
        GameObject.Find("Player").transform.position = new Vector3(3, 0.5f, 0);
        Engine.Frames(0.1f);
        Assert.Equal((5, 1, false), (Coins, Printed("Sound Coin at (3, 0, 0)"), Shown("Coin1")));
        Assert.Equal("(3, 0, 0)", At("Sparkle(Clone)"));
    }

    [Fact]
    public void CoinAtPickUpRangeIsNotCollected()
    {
        ToLevel();
        // At x = 4 the player is exactly 1 from Coin1 and 2 from Coin2, and neither distance is
        // expected to count.
        GameObject.Find("Player").transform.position = new Vector3(4, 0, 0);
        Engine.Frame();
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void Rate()
    {
        var rate = Get<rate>("Rate");
        rate.SetStarTo(3);
        // SetStarTo(3) shows stars 0 to 3 and the submit button.
        Assert.Equal(new[] { true, true, true, true, false, true }, new[] { "Star0", "Star1", "Star2", "Star3", "Star4", "Submit" }.Select(Shown));
        rate.Submite();
        Assert.Equal(1, Printed(Store));
    }

    [Fact]
    public void RateWithNoChoiceOrFewStars()
    {
        var rate = Get<rate>("Rate");
        // With no stars chosen nothing opens; with 2 stars the store address gains an extra path.
        rate.Submite();
        Assert.DoesNotContain("OpenURL", output.ToString());
        rate.SetStarTo(2);
        rate.Submite();
        Assert.Equal(1, Printed(Store + "/thisGame.com.game"));
    }

    [Fact]
    public void Links()
    {
        Game.OperUlr();
        Game.Privic();
        Assert.Equal(1, Printed(Store) * Printed("OpenURL https://privacy.example/policy"));
    }
}
