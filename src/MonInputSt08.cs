/*
 * Handles a five-dial combination input that fires okevent once the dials have matched the answer
 * for half a second on the input close-up. OnBtn steps one dial forward and wraps it at that
 * dial's sprite count, and BtnCheck records whether all five values match answers. Update counts
 * time only while the screen "Up_Scr08_Yubin_Input" is current and the combination matches.
 * Leaving the screen or breaking the match resets the timer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


public class MonInputSt08 : MonoBehaviour
{
    public Manager08 mana;

    [SerializeField] private UnityEvent okevent;

    public List<SpriteController> btns;
    public List<Collider> btncols;

    List<int> pushes;

    List<int> answers;

    bool isclear;

    /// <summary>
    /// Latches after okevent fires, so the event fires only once.
    /// </summary>
    bool isok;

    float nontime;


    public MonInputSt08()
    {
        pushes = new List<int>() { 0, 0, 0, 0, 0 };

        // Dial values that must all line up, in order, for the input to clear.
        answers = new List<int>() { 1, 0, 2, 2, 1 };
    }


    void Update ()
    {
        if (mana.up_screen.now_up == "Up_Scr08_Yubin_Input")
        {
            if(isclear && !isok)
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
            nontime = 0f;
        }
	}

    public void OnBtn(int num)
    {
        AudioController.Play("click");

        //リストの数値を＋１        
        pushes[num]++;

        //もし三文字の最大値になったら表示の処理を０に戻す
        if (pushes[num] == btns[num].sprite.Count)
        {
            pushes[num] = 0;
        }
        //スプライトを変更
        btns[num].ChangeNum(pushes[num]);

        BtnCheck();
    }

    void BtnCheck()
    {
        if (MyExtention.ListEqual(pushes, answers))
        {
            isclear = true;
        }
        else
        {
            isclear = false;
            // Clearing the timer means the half-second delay starts again from zero on each new
            // match.
            nontime = 0f;
        }
    }

}
