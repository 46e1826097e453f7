using System.Collections.Generic;
using System.Linq;

public static class MyExtention
{
    /// <summary>
    /// Same length and the same values in the same order.
    /// </summary>
    public static bool ListEqual<T>(this List<T> list, List<T> other)
    {
        return list.SequenceEqual(other);
    }

    /// <summary>
    /// The pushes in the order of answers, so the needed buttons may be pressed in any order;
    /// a press not in answers goes first, and repeats stay, so those still fail ListEqual.
    /// </summary>
    public static List<T> ListSort<T>(List<T> pushes, List<T> answers)
    {
        return pushes.OrderBy(x => answers.IndexOf(x)).ToList();
    }
}
