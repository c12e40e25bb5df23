/*
 * Fades the object's CanvasGroup alpha in a coroutine. It waits the delay, moves linearly from the
 * current alpha to the target, then sets the target exactly. FadeOut goes to 1 and FadeIn to 0,
 * and a zero duration jumps at once.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class UIFader : MonoBehaviour
{
    public enum FADE { FadeIn, FadeOut }

    public void Fade(FADE direction, float duration, float delay)
    {
        StartCoroutine(FadeTo(direction == FADE.FadeOut ? 1f : 0f, duration, delay));
    }

    IEnumerator FadeTo(float target, float duration, float delay)
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        yield return new WaitForSeconds(delay);
        float start = canvasGroup.alpha;
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            canvasGroup.alpha = start + (target - start) * t / duration;
            yield return null;
        }
        canvasGroup.alpha = target;
    }
}
