// Stand-in for Unity's UI components.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Sprite sprite;
}

public class Text : MonoBehaviour
{
    public string text;
}
