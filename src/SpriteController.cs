using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A display with one sprite per value, such as a dial.
/// </summary>
public class SpriteController : MonoBehaviour
{
    public List<Sprite> sprite = new List<Sprite>();

    public void ChangeNum(int n)
    {
        GetComponent<SpriteRenderer>().sprite = sprite[n];
    }
}
