/*
 * Runs a nine-button puzzle in which the order of presses does not matter. Each press records the
 * button's list index in pushes, shows the pressed sprite and disables every button collider for
 * 0.1 seconds. OK compares the recorded presses with answers through MyExtention. A match fires
 * okevent once and leaves the buttons disabled. A miss fires ngevent and forgets the presses; 0.5
 * seconds later it blanks every sprite and re-enables the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DrawerInputSt05 : MonoBehaviour
{
    public Manager05 mana;

    [SerializeField] private UnityEngine.Events.UnityEvent okevent;
    [SerializeField] private UnityEngine.Events.UnityEvent ngevent;

    public List<GameObject> btns;//１から９までの9個
    public List<Collider> btncols;
    public GameObject okbtn;
    public Sprite PushAction;
    public Sprite OkAction;

    /// <summary>
    /// Indexes pressed since the last miss or Reset, in press order; a repeated press is appended
    /// again as its own entry.
    /// </summary>
    private List<int> pushes = new List<int>();
    /// <summary>
    /// The buttons needed, in any order, by list index: buttons 3, 5 and 9.
    /// </summary>
    private List<int> answers = new List<int> { 2, 4, 8 };
    /// <summary>
    /// Set by a matching OK press; afterwards OnOkBtn only swaps the OK sprite, and the colliders
    /// stay disabled.
    /// </summary>
    private bool isclear;

    /// <summary>
    /// Clears only the recorded presses; sprites, colliders and isclear keep their state.
    /// </summary>
    public void Reset()
    {
        pushes.Clear();
    }

    public void OnBtn(int num)
    {
        AudioController.Play("click");
        mana.TextClose();
        pushes.Add(num);
        btns[num].GetComponent<SpriteRenderer>().sprite = PushAction;
        // Disabling every collider, not just the pressed one, blocks any further tap until
        // IBtnAfter turns them back on 0.1 seconds later.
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

        okbtn.GetComponent<SpriteRenderer>().sprite = OkAction;
        if (!isclear)
        {
            //OKを押した後にチェックする
            if (MyExtention.ListEqual(MyExtention.ListSort<int>(pushes, answers), answers))
            {
                AudioController.Play("key-in2");
                isclear = true;
                for (int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = false;
                }
                okevent.Invoke();
            }
            else
            {
                AudioController.Play("error");
                ngevent.Invoke();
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
    }
}//public class DrawerInputst05 : MonoBehaviour
