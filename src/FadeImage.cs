using UnityEngine;

/// <summary>
/// The fade sprite: covered in start_color, clear in end_color. Fade coroutines run on it.
/// </summary>
public class FadeImage : MonoBehaviour
{
    public Color start_color = Color.black;
    public Color end_color = new Color(0, 0, 0, 0);
}
