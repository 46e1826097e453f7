/*
 * Runs a four-dial combination puzzle. Each press steps a dial's count through its
 * SpriteController sprites, wrapping to zero, and OK compares all four counts with answers. A
 * correct check only sets isclear. Update then fires okevent once, after the
 * UP_Scr07_small_shelf_input up screen has stayed open for 0.5 seconds. A wrong check fires
 * ngevent and blanks the OK sprite after 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class KumaShelfInputSt05 : MonoBehaviour
{
    public Manager05 mana;
    [SerializeField] private UnityEngine.Events.UnityEvent okevent;
    [SerializeField] private UnityEngine.Events.UnityEvent ngevent;
    public List<SpriteController> btns = new List<SpriteController>();
    public List<Collider> btncols = new List<Collider>();
    private List<int> btncnt = new List<int> { 0, 0, 0, 0 };
    private List<int> answers = new List<int> { 2, 6, 4, 8 };
    public GameObject okbtn;
    public Sprite OkAction;
    private bool isclear;
    private bool isok;
    /// <summary>
    /// Seconds spent on the shelf input screen since a correct check; zeroed while any other up
    /// screen is shown and on every failed check.
    /// </summary>
    private float nontime;

    void Update()
    {
        if (mana.up_screen.now_up == "UP_Scr07_small_shelf_input") { if (isclear && !isok) { nontime += Time.deltaTime; if (nontime >= 0.5f) { isok = true; AudioController.Play("key-in2"); for (int i = 0; i < btncols.Count; i++) { btncols[i].enabled = false; } okevent.Invoke(); } } }
        else { nontime = 0; }
    }

    public void OnBtn(int num)
    {
        AudioController.Play("click");
        btncnt[num]++;
        // Wraps at the sprite count: with 10 sprites, a press at 9 gives 10, which is set back to
        // 0.
        if (btncnt[num] == btns[num].sprite.Count)
        {
            btncnt[num] = 0;
        }
        btns[num].ChangeNum(btncnt[num]);
    }

    public void OnOkBtn()
    {
        AudioController.Play("click");
        okbtn.GetComponent<SpriteRenderer>().sprite = OkAction;
        BtnCheck();
    }

    private void BtnCheck()
    {
        if (MyExtention.ListEqual(btncnt, answers)) { isclear = true; }
        else { StartCoroutine(INGAfter()); isclear = false; nontime = 0; ngevent.Invoke(); }
    }

    private IEnumerator INGAfter()
    {
        yield return new WaitForSeconds(0.5f);
        okbtn.GetComponent<SpriteRenderer>().sprite = null;
    }
}//public class KumaShelfInptst05 : MonoBehaviour
