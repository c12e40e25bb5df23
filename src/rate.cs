/*
 * Star-rating panel. Stars and submit start hidden, and SetStarTo lights stars up to a zero-based
 * index. Submite opens URL for ratings above three, and appends a path otherwise.
 */
using UnityEngine;

public class rate : MonoBehaviour
{
    [Header("________________ Buttons ________________")]
    [SerializeField] private GameObject[] Stars;
    [SerializeField] private GameObject SubmiteButton;

    [Header("___________________URL___________________")]
    [SerializeField] private string URL;

    private int Value;

    private void Start()
    {
        SubmiteButton.SetActive(false);

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(false);
        }
    }

    public void SetStarTo( int value)
    {
        // Stored one-based, so index 0 means one star. Passing -1 clears every star and hides
        // submit.
        Value = value + 1;

        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive((i + 1) <= (value + 1));
        }

        SubmiteButton.SetActive((value + 1) > 0);
    }

    public void Submite()
    {
        if ( Value > 0 )
        {
            if( Value > 3 )
            {
                Application.OpenURL( URL );
            }
            else
            {
                Application.OpenURL(URL + "/thisGame.com.game");
            }
        }
    }
}
