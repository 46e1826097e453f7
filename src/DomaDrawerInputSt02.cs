/*
 * Records a sequence of button presses and checks it against a fixed answer when OK is pressed.
 * Each press lights that button's sprite for 0.1 seconds with every collider disabled, so presses
 * cannot overlap. A match fires okevent and leaves input off; a mismatch fires ngevent, clears the
 * record and re-enables input after 0.5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System.Collections;

public class DomaDrawerInputSt02 : MonoBehaviour {
    public Manager02 mana;
    [SerializeField]
    UnityEvent okevent;
    [SerializeField]
    UnityEvent ngevent;

    public List<SpriteRenderer> btns;
    public List<Collider> btncols;
    public GameObject okbtn;
    public GameObject OkAction;

    List<int> pushes = new List<int>();
    /// <summary>
    /// The expected order of pressed button indexes, matched against pushes.
    /// </summary>
    List<int> answers = new List<int> { 1, 1, 0, 1, 1 };
    /// <summary>
    /// Once set, later OK presses skip the check entirely.
    /// </summary>
    bool isclear = false;

    public void Reset()
    {
        pushes.Clear();
    }

    public void OnBtn(int num)
    {
        AudioController.Play("click");

        mana.TextClose();
        pushes.Add(num);
        btns[num].enabled = true;
        // The colliders stay off until IBtnAfter runs, blocking a second press during the flash.
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IBtnAfter(num));
    }

    IEnumerator IBtnAfter(int num)
    {
        yield return new WaitForSeconds(0.1f);

        btns[num].enabled = false;
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }
        yield break;
    }

    public void OnOkBtn()
    {
        OkAction.SetActive(true);


        if (!isclear)
        {
            if (MyExtention.ListEqual(pushes, answers))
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
                AudioController.Play("click");

                ngevent.Invoke();
                // Clearing here means the whole sequence must be entered again from the start.
                pushes.Clear();
                for (int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = false;
                }
                StartCoroutine(INGAfter());
            }
        }

    }

    IEnumerator INGAfter()
    {
        // OkAction stays active through this delay before it is hidden.
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < btns.Count; i++)
        {
            OkAction.SetActive(false);
        }
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = true;
        }

        yield break;
    }
}
