// A plain stand-in for the Unity UI components that the game's scripts use; it draws nothing.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Sprite sprite;
}

public class Button : MonoBehaviour
{
    public Image image;
    public bool interactable = true;
}

public class Text : MonoBehaviour
{
    public string text;
    public int fontSize;
}

public class ScrollRect : MonoBehaviour
{
    public Transform content;
    public float horizontalNormalizedPosition;
}
