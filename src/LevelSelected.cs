/*
 * Drives a level picker in which each page of a snapping scroll view is one level. Start scrolls
 * to the level from CUtils.GetLevel and shows each page's Image child only for unlocked levels.
 * Every page change then refreshes the one shared button. Clicking it either re-applies an
 * unlocked level, or, if the CurrencyController balance covers the price, debits it, unlocks the
 * level and reveals its Image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level picker: each scroll page is a level, and CUtils.IsLevelUnlocked tells which are
/// unlocked.
/// </summary>
public class LevelSelected : MonoBehaviour
{
    public static LevelSelected Instant;
    public SnapScrollRect snapScrollRect;
    public ScrollRect scrollRect;
    public Button button;
    /// <summary>
    /// Indexed by page. Pages past the end cost the last entry, so page 7 costs 400.
    /// </summary>
    public static int[] PRICES = new int[] { 0, 50, 100, 200, 400 };
    public Sprite selectSprite;
    public Sprite buySprite;
    public Image rubyIcon;
    public Text buttonText;
    public int selectedTypee;

    // Use this for initialization
    void Start()
    {
        snapScrollRect.onPageChanged += OnPageChanged;

        //local page data
        int id = CUtils.GetLevel();


        //sroll to chosen
        snapScrollRect.SetPage(id);

        //init scroll 
        for (int i = 0; i < scrollRect.content.childCount; i++)
        {
            // The Image child is shown for unlocked levels.
            scrollRect.content.GetChild(i).Find("Image").gameObject.SetActive(CUtils.IsLevelUnlocked(i));
        }
    }

    public void delte()
    {
        PlayerPrefs.DeleteAll();
    }



    void OnPageChanged(int index)
    {
        UpdateButton(index);
    }

    void UpdateButton(int index)
    {

        


        bool unlock = CUtils.IsLevelUnlocked(index);
        buttonText.fontSize = unlock ? 30 : 36;
        button.image.sprite = unlock ? selectSprite : buySprite;
        rubyIcon.gameObject.SetActive(!unlock);


        int select_id = CUtils.GetLevel();
        // The page matching CUtils.GetLevel disables the button and shows UNLOCKED instead of
        // SELECT. Locked pages show their price next to the ruby icon.
        button.interactable = !(index == select_id);
        int price = index < PRICES.Length ? PRICES[index] : PRICES[PRICES.Length - 1];
        buttonText.text = unlock ? index == select_id ? "UNLOCKED" : "SELECT" : price.ToString();
    }

    public void SelectTypeClick()
    {
        if (CUtils.IsLevelUnlocked(snapScrollRect.index))
        {
            CUtils.SetlevelUnlock(snapScrollRect.index);
            UpdateButton(snapScrollRect.index);

            selectedTypee = CUtils.GetLevel();
            Debug.Log( selectedTypee);
            
        }
        else
        {
            int price = snapScrollRect.index < PRICES.Length ? PRICES[snapScrollRect.index] : PRICES[PRICES.Length - 1];
            // When the balance is below the price, the click does nothing.
            if (CurrencyController.GetBalance() >= price)
            {
                CurrencyController.DebitBalance(price);
                CUtils.SetlevelUnlock(snapScrollRect.index);
                scrollRect.content.GetChild(snapScrollRect.index).Find("Image").gameObject.SetActive(true);
                UpdateButton(snapScrollRect.index);
            }
        }
    }

}
