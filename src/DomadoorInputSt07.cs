/*
 * Records which buttons are pressed, checks that record against a fixed answer set when the OK
 * button is pressed, and raises okevent or ngevent. Each press swaps the button's sprite and locks
 * every collider for 0.1 seconds. A wrong answer clears the record and, after 0.5 seconds, resets
 * the sprites and raises ngevent. A correct answer locks the colliders for good and sets isclear,
 * so later OK presses do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DomadoorInputSt07 : MonoBehaviour
{
    public Manager07 mana;
    [SerializeField]
    private UnityEngine.Events.UnityEvent okevent;
    [SerializeField]
    private UnityEngine.Events.UnityEvent ngevent;
    public List<GameObject> btns;
    public List<Collider> btncols;
    public GameObject okbtn;
    public Sprite PushAction;
    /// <summary>
    /// Button indices in press order; the same index can appear more than once.
    /// </summary>
    private List<int> pushes = new List<int>();
    /// <summary>
    /// Five button indices that the press record is checked against.
    /// </summary>
    private List<int> answers = new List<int>() { 0, 1,3,4,6 };
    private bool isclear = false;

    public void Reset()
    {
        // Only the record is cleared; the button sprites keep the pressed look.
        pushes.Clear();
    }

    public void OnBtn(int num)
    {
        AudioController.Play("click");
        mana.TextClose();
        pushes.Add(num);
        btns[num].GetComponent<SpriteRenderer>().sprite = PushAction;
        // Disabling every collider stops a second press from landing before IBtnAfter re-enables
        // them 0.1 seconds later.
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IBtnAfter(num));

    }

    private IEnumerator IBtnAfter(int num)
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
    }

    public void OnOkBtn()
    {
        okbtn.GetComponent<SpriteRenderer>().sprite = PushAction;
        if (!isclear)
        {
            // The record is passed through ListSort together with the answers, and that result is
            // compared to answers, so pass or fail depends on those two helpers.
            if (MyExtention.ListEqual(MyExtention.ListSort(pushes, answers), answers))
            {
                AudioController.Play("key-in2");
                isclear = true;
                for(int i = 0; i < btncols.Count; i++)
                {
                btncols[i].enabled = false;
                }
                okevent.Invoke();
            }
            else
            {
                AudioController.Play("click");
                // The record is emptied at once, while the visual reset waits for INGAfter.
                pushes.Clear();
                for (int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = false;
                }
                StartCoroutine(INGAfter());
            }
        }
    }

    private IEnumerator INGAfter()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < btns.Count; i++)
        {
            btns[i].GetComponent<SpriteRenderer>().sprite = null;
            okbtn.GetComponent<SpriteRenderer>().sprite = null;
        }
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
        ngevent.Invoke();
    }
}
