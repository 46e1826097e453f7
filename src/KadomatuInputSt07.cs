/*
 * Steps three dials through their SpriteController sprites. When the dials sit at 0, 3 and 2 and
 * the kadomatu close-up has stayed open for half a second, it raises okevent once and locks the
 * dials.
 */
using System.Collections.Generic;
using UnityEngine;

public class KadomatuInputSt07 : MonoBehaviour
{
    public Manager07 mana;
    [SerializeField]
    private UnityEngine.Events.UnityEvent okevent;

    public List<SpriteController> btns;

    public List<Collider> btncols;

    /// <summary>
    /// Current sprite index of each dial.
    /// </summary>
    private List<int> pushes = new List<int>() { 0, 0, 0 };
    private List<int> answers = new List<int>() { 0, 3, 2 };
    private bool isclear = false;
    private bool isok = false;
    private float nontime = 0;
    /// <summary>
    /// nontime only builds while the close-up named "Up_Scr05_kadomatu" is open, and leaving it
    /// resets the wait; isok keeps okevent from firing twice.
    /// </summary>
    void Update()
    {
        if (mana.up_screen.now_up == "Up_Scr05_kadomatu")
        {
            if (isclear && !isok)
            {
                nontime += Time.deltaTime;
                if (nontime >= 0.5f)
                {
                    isok = true;
                    AudioController.Play("key-in2");
                    for (int i = 0; i < btncols.Count; i++)
                    {
                        btncols[i].enabled = false;
                    }
                    okevent.Invoke();
                }
            }
        }
        else
        {
            nontime = 0;
        }
    }

    public void OnBtn(int num)
    {
        AudioController.Play("parts-set");
        pushes[num]++;
        // Wraps at the sprite count: with 4 sprites, index 3 steps to 4 and is reset to 0.
        if (pushes[num] == btns[num].sprite.Count)
        {
            pushes[num] = 0;
        }
        btns[num].ChangeNum(pushes[num]);
        BtnCheck();
    }

    private void BtnCheck()
    {
        if (MyExtention.ListEqual(pushes, answers))
        {
            isclear = true;
        }
        else
        {
            isclear = false;
            // Any mismatch restarts the half-second wait.
            nontime = 0;
        }
    }
}
