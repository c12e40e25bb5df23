using UnityEngine;

public class lodscene : MonoBehaviour
{
    public static lodscene instance;
    /// <summary>
    /// Holds the game-over screen reference; this component has no behaviour of its own.
    /// </summary>
    public GameOverScrn game;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
