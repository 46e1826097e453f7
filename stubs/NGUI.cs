// Stand-in for the tween and label library: TweenAlpha, TweenPosition, TweenRotation and UILabel keep what they were last told and print it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>The direction last played: 1 forward, -1 reverse, 0 at the beginning.</summary>
    public int direction;

    public void PlayForward() => Set(1, "plays forward");
    public void PlayReverse() => Set(-1, "plays reverse");
    public void ResetToBeginning() => Set(0, "reset");

    void Set(int value, string what)
    {
        direction = value;
        Engine.Print("  tween " + name + " " + what);
    }
}

public class TweenAlpha : UITweener { }

public class TweenPosition : UITweener { }

public class TweenRotation : UITweener { }

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
}
