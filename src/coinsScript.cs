using UnityEngine;

//this object needs a rigidbody to function correctly
[RequireComponent(typeof(Rigidbody))]

public class coinsScript : MonoBehaviour {

 //drag and drop an instance of the coin pickup effect here (optional)
 public GameObject pickupEffect;
 //the sound effect caused by the coin pickup
 public string pickupSFX = string.Empty;
 //how close the player needs to be to the coin to pick it up
 public float pickUpRange = 1.0f;
 //place all players into this array
 private GameObject[] Players;

 //find all players and place them into the Players array
 void Start()
 {
  // Players are gathered once here, so players tagged after Start are never checked.
  Players = GameObject.FindGameObjectsWithTag("Player");
 }

 //every frame check the range of the coin pickup with all players in the Players array
 void LateUpdate()
 {
  //check each player
  foreach (GameObject player in Players)
  {
   // Skips entries destroyed since Start.
   if (player)
   {
    //is the player within range of this coin pickup
    float distance = Vector3.Distance(player.transform.position, transform.position);
    // Strict comparison: a player exactly at pickUpRange does not collect.
    if (distance < pickUpRange)
    {
     //credit coins for this player
     PickUpCoin(player);
     break;
    }
   }
  }
 }

 void PickUpCoin(GameObject player)
 {
  // Every pickup credits a fixed 5 coins, whichever player reached it.
  CurrencyController.CreditBalance(5);

  if (pickupEffect != null)
  {
   //spawn an instance of the coin pickup effect and apply the effect to the pickup's transform
   var pickupEffectInstance = Instantiate(pickupEffect);
   pickupEffectInstance.transform.position = this.transform.position;
  }

  //play a sound effect when the coin pickup is activated
  if (pickupSFX != string.Empty)
   GlobalAudioPlayer.PlaySFXAtPosition(pickupSFX, this.transform.position);

  // Removing the coin stops later frames from collecting it again.
  Destroy(gameObject);
 }



}
