/*
 * Toggles direct children of this object by name, and ShowMenu can first deactivate all of them. A
 * name with no direct child makes Find return null, and the call throws NullReferenceException.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public void ShowMenu(string menuName, bool closeOthers)
    {
        if (closeOthers)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        transform.Find(menuName).gameObject.SetActive(true);
    }

    public void CloseMenu(string menuName)
    {
        transform.Find(menuName).gameObject.SetActive(false);
    }
}
