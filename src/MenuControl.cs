/*
 * Runs the main menu. Start launches a coroutine that staggers the logo and buttons into place,
 * seeds default hp, mana and saiyan PlayerPrefs, and sets a 1280x720 window. Update quits on
 * Escape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuControl : MonoBehaviour
{
 public GameObject logo;
 public GameObject PlayButton;
 public GameObject ButtonOpen;

 void Start()
 {
  StartCoroutine(_start());
  // A stored 0 counts as unset, so a value saved as exactly 0 is reset to its default.
  if (PlayerPrefs.GetFloat("hp") == 0)
  {
   PlayerPrefs.SetFloat("hp", 100);
  }
  if (PlayerPrefs.GetFloat("mana") == 0)
  {
   PlayerPrefs.SetFloat("mana", 200);
  }
  if (PlayerPrefs.GetFloat("saiyan") == 0)
  {
   PlayerPrefs.SetFloat("saiyan", 10);
  }
  Screen.SetResolution(1280, 720, false);
 }
 void Update()
 {
  if (Input.GetKeyDown(KeyCode.Escape))
  {
   Application.Quit();
  }
 }
  IEnumerator _start()
 {
  yield return new WaitForSeconds(1);
  LeanTween.move(logo, new Vector2(1059, 374), 0).setEase(LeanTweenType.easeInOutElastic);
  yield return new WaitForSeconds(0.2f);
  LeanTween.move(PlayButton, new Vector2(1059, 374), 0).setEase(LeanTweenType.easeInOutElastic);
  yield return new WaitForSeconds(0.2f);
  LeanTween.move(ButtonOpen, new Vector2(5.42f, -2.67f), 0.6f).setEase(LeanTweenType.easeInOutElastic);
 }
}
