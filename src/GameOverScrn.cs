/*
 * Handles the menu, pause, game-over and start buttons, where each public method is a UI callback
 * that usually plays a sound and then fades, loads a scene or switches a named UIManager menu.
 * RestartLevel and Home share the restartInProgress flag, so extra taps are ignored until the
 * delayed Invoke runs RestartScene or HOME, which clear it. HOME and HOMEpausse store the current
 * build index under "SavedScene", and playyy later reads it to resume that scene, falling back to
 * index 1 when it is 0. Pausing and resuming work by changing Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ZKWCryptoPlayerPrefs;
using UnityEngine.Advertisements;

public class GameOverScrn : MonoBehaviour
{
	public GameObject[] playerprrfable;
    public static GameOverScrn instant;
    public Gradient ColorTransition;
    public UIFader fader;
    /// <summary>
    /// Blocks repeated taps on RestartLevel and Home until the delayed scene load runs;
    /// RestartScene, HOME and HOMEpausse reset it.
    /// </summary>
    private bool restartInProgress = false;
    public int selected;
    private int currentSceneIndex;
    private bool gameIsPaused = false;
	public float speed = 3.5f;

    public int levelName;

    public GameObject p0;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    /// <summary>
    /// Build index read from "SavedScene" in playyy; 0 means nothing was saved, because index 0 is
    /// the scene that HOME loads.
    /// </summary>
    private int sceneToContinue;

    void Awake() {
       
    }
    void Start() 
    {
        UpdateSprite();
    }


    public void UpdateSprite()
    {
        int playerTypes = CUtils.GetPlayerType();
    }


    

    public void RestartLevel()
    {
        // A second tap within the 0.3 second delay is dropped here, so only one restart is
        // scheduled.
        if (!restartInProgress)
        {
            restartInProgress = true;
            GlobalAudioPlayer.PlaySFX("ButtonStart");
            ButtonFlicker flick = GetComponentInChildren<ButtonFlicker>();
            if (flick != null)
            {
                flick.StartButtonFlicker();
            }
            fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);

            AdControler.instance.showintersitial();

            // Invoke looks the method up by name, so this string must match RestartScene if either
            // one is renamed.
            Invoke("RestartScene", 0.3f);
        }
    }

    public void Home()
    {
        if (!restartInProgress)
        {
            restartInProgress = true;
            GlobalAudioPlayer.PlaySFX("ButtonStart");
            fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);
            Invoke("HOME", 0.3f);
        }
    }

    void RestartScene()
    {
        restartInProgress = false;
        // Reloading the active build index starts the current level again from its initial state.
        currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(currentSceneIndex);
    }
	void HOME()
	{
        restartInProgress = false;
        currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Saved so that playyy can continue at this level after the player returns to scene 0.
        PlayerPrefs.SetInt("SavedScene", currentSceneIndex);
        SceneManager.LoadScene(0);
        AdControler.instance.showrewed();
    }
    public void HOMEpausse()
    {
        restartInProgress = false;
        currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
        PlayerPrefs.SetInt("SavedScene", currentSceneIndex);
        SceneManager.LoadScene(0);
        // Time.timeScale is global and survives scene loads, so it is reset to 1 here; otherwise
        // the loaded scene would stay frozen after a pause.
        Time.timeScale = 1f;
        gameIsPaused = false;
        AdControler.instance.showintersitial();
    }
    public void OperUlr()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void Privic()
    {
        Application.OpenURL("https://privacy.example/policy");
    }
    public void RE()
	{
        GlobalAudioPlayer.PlaySFX("ButtonStart");
        UIManager uiManager = FindObjectOfType<UIManager>();
        if (uiManager)
        {
            uiManager.ShowMenu("pussed", false);
            // A timeScale of 0 halts time-scaled updates and physics while the pause menu is open;
            // REsum sets it back to 1.
            Time.timeScale = 0;
            gameIsPaused = true;

        }

    }
    public void shhowred()
    {
        AdControler.instance.showrewerdedvideo();
    }
    public void REsum()
    {
        GlobalAudioPlayer.PlaySFX("ButtonStart");
        UIManager uiManager = FindObjectOfType<UIManager>();
        if (uiManager)
        {
            uiManager.CloseMenu("pussed");
            Time.timeScale = 1f;
            gameIsPaused = false;


        }
    }

    void UII()
    {
        UIManager uiManager = FindObjectOfType<UIManager>();
        if (uiManager)
        {
            uiManager.ShowMenu("HUD", false);

        }
    }
    public void Ply()
    {
        GlobalAudioPlayer.PlaySFX("ButtonStart");

        fader.Fade(UIFader.FADE.FadeOut, 0.5f, 0.5f);
        Invoke("play", 0.1f);
    }
    void play()
    {
        GlobalAudioPlayer.PlaySFX("ButtonStart");
        UIManager uiManager = FindObjectOfType<UIManager>();
        if (uiManager)
        {
            uiManager.CloseMenu("Menu");
            uiManager.ShowMenu("Level", false);
        }
    }
    public void SelectPlayer0(GameObject playerPrefab)
    {
        // Stored in a static field of GlobalPlayerData so the choice outlives the scene load in
        // playyy.
        GlobalPlayerData.Player0Prefab = playerPrefab;
    }
    public void SelectPlayer1(GameObject playerPrefab)
    {
        GlobalPlayerData.Player1Prefab = playerPrefab;
    }
    public void SelectPlayer2(GameObject playerPrefab)
    {
        GlobalPlayerData.Player2Prefab = playerPrefab;
    }
    public void SelectPlayer3(GameObject playerPrefab)
    {
        GlobalPlayerData.Player3Prefab = playerPrefab;
    }
    
    public void playyy()
    {
        ShopFrame shopFrame = FindObjectOfType<ShopFrame>();
        if (shopFrame)
        {
            
        }
        // The stored value picks which of p0 to p3 becomes the player prefab; a missing key reads
        // as 0, and any value other than 0 to 3 matches no branch, so no scene loads.
        int playerType = PlayerPrefs.GetInt("Shoop");
        if (playerType == 0) 
        {
            SelectPlayer0(p0);
            // Example: if HOME saved index 4, scene 4 loads; if nothing was saved, GetInt returns
            // 0 and scene 1 loads instead.
            sceneToContinue = PlayerPrefs.GetInt("SavedScene");
            if (sceneToContinue != 0)
            {
                SceneManager.LoadScene(sceneToContinue);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
        if (playerType == 1)
        {
            SelectPlayer1(p1);
            sceneToContinue = PlayerPrefs.GetInt("SavedScene");
            if (sceneToContinue != 0)
            {
                SceneManager.LoadScene(sceneToContinue);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
        if (playerType == 2)
        {
            SelectPlayer2(p2);
            sceneToContinue = PlayerPrefs.GetInt("SavedScene");
            if (sceneToContinue != 0)
            {
                SceneManager.LoadScene(sceneToContinue);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
        if (playerType == 3)
        {
            SelectPlayer3(p3);
            sceneToContinue = PlayerPrefs.GetInt("SavedScene");
            if (sceneToContinue != 0)
            {
                SceneManager.LoadScene(sceneToContinue);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }

    }
    public void QUITE()
    {
        // Application.Quit has no effect when running in the Unity Editor.
        Application.Quit();
    }

    public void selectcaracter()
    {
        GlobalAudioPlayer.PlaySFX("ButtonStart");
        UIManager uiManager = FindObjectOfType<UIManager>();
        if (uiManager)
        {
            uiManager.CloseMenu("Menu");
            uiManager.ShowMenu("CharacterSelection", false);
        }

    }
}
