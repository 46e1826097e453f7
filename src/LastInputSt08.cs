/*
 * Checks a seven-press button sequence against a fixed answer and reports success or failure
 * through Inspector-assigned UnityEvents. Each OnBtn handler appends its own index (0 to 4) to
 * pushes, shows that index on the next display slot in btns, and then calls BtnCheck. Once seven
 * presses are stored, BtnCheck compares them with answers. A match locks the colliders and fires
 * okevent after half a second. A mismatch clears the input, locks the colliders, and after half a
 * second fires ngevent, resets the displays and unlocks the colliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public class LastInputSt08 : MonoBehaviour
{
    [SerializeField] private UnityEvent okevent;

    [SerializeField] private UnityEvent ngevent;

    /// <summary>
    /// Display slots, filled in press order; clickcount indexes into this list, so it needs at
    /// least as many entries as answers.
    /// </summary>
    public List<SpriteController> btns;
    public List<Collider2D> btncols;

    /// <summary>
    /// Button indices in the order pressed; its count decides when BtnCheck compares.
    /// </summary>
    List<int> pushes;

    /// <summary>
    /// Expected order of presses; with seven entries, the check runs on the seventh press.
    /// </summary>
    List<int> answers;

    /// <summary>
    /// Set on a correct entry so that BtnCheck stops evaluating after success.
    /// </summary>
    bool isclear = false;

    /// <summary>
    /// Next display slot to fill; it moves in step with pushes.Count and is reset together with
    /// pushes on a wrong entry.
    /// </summary>
    int clickcount;

    public LastInputSt08()
    {
        pushes = new List<int>();

        answers = new List<int>() 
                     {
                         0,
                         4,
                         3,
                         3,
                         1,
                         2,
                         2
                     };
    }

    public void OnBtn1()
    {
        AudioController.Play("click");

        pushes.Add(0);
        btns[clickcount].ChangeNum(pushes[clickcount]);
        clickcount++;
        BtnCheck();
    }

    public void OnBtn2()
    {
        AudioController.Play("click");

        pushes.Add(1);
        btns[clickcount].ChangeNum(pushes[clickcount]);
        clickcount++;
        BtnCheck();
    }

    public void OnBtn3()
    {
        AudioController.Play("click");

        pushes.Add(2);
        btns[clickcount].ChangeNum(pushes[clickcount]);
        clickcount++;
        BtnCheck();
    }

    public void OnBtn4()
    {
        AudioController.Play("click");

        pushes.Add(3);
        btns[clickcount].ChangeNum(pushes[clickcount]);
        clickcount++;
        BtnCheck();
    }

    public void OnBtn5()
    {
        AudioController.Play("click");

        pushes.Add(4);
        btns[clickcount].ChangeNum(pushes[clickcount]);
        clickcount++;
        BtnCheck();
    }

    /// <summary>
    /// Runs only when the stored presses reach the answer length. For example, presses
    /// 0,4,3,3,1,2,2 match, while 0,4,3,3,1,2,1 fails and starts over.
    /// </summary>
    void BtnCheck()
    {
        if (!isclear && pushes.Count == answers.Count)
        {
            if (MyExtention.ListEqual(pushes, answers))
            {
                isclear = true;

                // Disabling every collider stops further presses from indexing past the end of the
                // display list.
                for (int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = false;
                }

                StartCoroutine(IOkAfter());
            }
            else
            {
                AudioController.Play("error");
                // Input is cleared immediately, but the colliders stay off until INGAfter
                // re-enables them.
                clickcount = 0;
                pushes.Clear();

                for(int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = false;
                }

                StartCoroutine(INGAfter());
            }
        }
    }

    IEnumerator IOkAfter()
    {
        yield return new WaitForSeconds(0.5f);

        okevent.Invoke();
    }

    IEnumerator INGAfter()
    {
        yield return new WaitForSeconds(0.5f);

        ngevent.Invoke();

        // Writes 5 to each slot that the answer covers, so the displays are reset before input
        // opens again.
        for(int i = 0; i < answers.Count; i++)
        {
            btns[i].ChangeNum(5);
        }

        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
    }

}
