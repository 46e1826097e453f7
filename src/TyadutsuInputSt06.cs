/*
 * Raises four bars, each through four fixed heights in turn, and raises okevent once when the bars
 * sit at steps 0, 2, 1 and 3. A press greys its button and mark and locks every collider; 0.1
 * seconds later it restores white and runs the check. The colliders come back only if the answer
 * is still wrong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TyadutsuInputSt06 : MonoBehaviour
{
    public Manager06 mana;
    [SerializeField]
    private UnityEngine.Events.UnityEvent okevent;
    public List<Transform> bars;
    public List<SpriteRenderer> btns;
    public List<SpriteRenderer> btnmarks;
    public List<Collider> btncols;
    private List<int> pushes = new List<int>() { 0, 0, 0, 0 };
    private List<int> answers = new List<int>() { 0, 2, 1, 3 };
    /// <summary>
    /// Local y for each bar step, indexed by the values in pushes.
    /// </summary>
    private List<float> highs = new List<float>() { -0.531f, 0.01f, 0.58f, 1.15f };
    private bool isclear = false;

    public void OnBtn(int num)
    {
        AudioController.Play("click");
        btns[num].color = Color.gray;
        btnmarks[num].color = Color.gray;
        pushes[num]++;
        // Wraps after the last height: step 3 goes to 4, which is reset to 0, so the bar drops
        // back to -0.531.
        if (pushes[num] >= highs.Count)
        {
            pushes[num] = 0;
        }
        bars[num].localPosition = new Vector3(bars[num].localPosition.x, highs[pushes[num]], 0);
        for (int i = 0; i < btncols.Count; i++)
        {
            btncols[i].enabled = false;
        }
        StartCoroutine(IBtnAfter(num));
    }

    private IEnumerator IBtnAfter(int num)
    {
        yield return new WaitForSeconds(0.1f);
        btns[num].color = Color.white;
        btnmarks[num].color = Color.white;
        BtnCheck();
    }

    private void BtnCheck()
    {
        // After a match the colliders stay disabled, so the bars cannot be changed again.
        if (!isclear)
        {
            if (MyExtention.ListEqual(pushes, answers))
            {
                AudioController.Play("key-in2");
                isclear = true;
                okevent.Invoke();
            }
            else
            {
                for (int i = 0; i < btncols.Count; i++)
                {
                    btncols[i].enabled = true;
                }
            }
        }
    }
}
