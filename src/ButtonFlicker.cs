/*
 * Turns the object's Image off and on three times, 0.04 seconds each way, so one flicker lasts
 * 0.24 seconds of scaled time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonFlicker : MonoBehaviour
{
    public void StartButtonFlicker()
    {
        StartCoroutine(Flicker());
    }

    IEnumerator Flicker()
    {
        Image image = GetComponent<Image>();
        for (int i = 0; i < 3; i++)
        {
            image.enabled = false;
            yield return new WaitForSeconds(0.04f);
            image.enabled = true;
            yield return new WaitForSeconds(0.04f);
        }
    }
}
