/*
 * Scrolls the same object's ScrollRect to a page, stores the page in index and raises
 * onPageChanged. For example, page 2 of six gives 2 / 5 = 0.4.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SnapScrollRect : MonoBehaviour
{
    public int index;
    public event Action<int> onPageChanged;

    public void SetPage(int page)
    {
        ScrollRect scrollRect = GetComponent<ScrollRect>();
        scrollRect.horizontalNormalizedPosition = page / (float)(scrollRect.content.childCount - 1);
        index = page;
        onPageChanged?.Invoke(page);
    }
}
