/*
 * Keeps one ad object alive across scenes and shows Unity Ads placements on request; only a
 * finished rewarded ad shown with a callback credits 100 currency, plays a sound and reveals a
 * gift child object.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class AdControler : MonoBehaviour
{
   public static AdControler instance;

  private string androidGameID = "YOUR_ANDROID_GAME_ID";
  // Start is called before the first frame update
  void Start()
  {
    Advertisement.Initialize(androidGameID);

    // A second copy that arrives with a later scene destroys itself, so instance keeps pointing at
    // the first one.
    if(instance != null)
    {
      DestroyImmediate(this.gameObject);
    }
    else
    {
        DontDestroyOnLoad(this.gameObject);
        instance = this; 
    }
   
  }

  //ads
  public void showintersitial()
  {
    Advertisement.Show("video");
  }



  public void showrewerdedvideo()
  {

    ShowOptions options = new ShowOptions { resultCallback = HandlesShowResult };

    Advertisement.Show("rewardedVideo", options);

  }



  /// <summary>
  /// Shows the rewarded placement without a result callback, so finishing it grants nothing.
  /// </summary>
  public void showrewed()
  {
    Advertisement.Show("rewardedVideo");

  }

  void HandlesShowResult(ShowResult result)
  {

    if (result == ShowResult.Finished)
    {
      Debug.Log("give the player his reward");
      CurrencyController.CreditBalance(100);
      GlobalAudioPlayer.PlaySFX("ButtonStart");
      GameObject.FindGameObjectWithTag("gift").transform.GetChild(0).gameObject.SetActive(true);
    }
    else if (result == ShowResult.Skipped)
    {
      Debug.Log("ad skipped");
    }
    else if (result == ShowResult.Failed)
    {
      Debug.Log("ad failed");
    }

  }



}
