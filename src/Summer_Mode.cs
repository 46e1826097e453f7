using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Summer_Mode : MonoBehaviour {
    [SerializeField] private UnityEvent summerclear;
    public GameObject backfanmove, backfanstop, upfan, uptable, uplunch, upfanhint, upframe, upfanbtnon_in, upfanbtnon_out, upfanbtnoff, upfanbtnoff_push, up_hintcol, upsomen, upsomencol,upricecol, upteacol;
    public Animator somen;
    public TweenAlpha upfanmove, upfanstop, uptea1, uptea2, uprice1, uprice2;
    public List<SpriteController> chopsticks;
    /// <summary>
    /// The current sprite index at each chopstick slot. Swaps rearrange it until it equals
    /// chopstickans.
    /// </summary>
    List<int> chopsticknum = new List<int>() {
        0, 1, 2, 3
    };
    readonly List<int> chopstickans = new List<int>() {
        3, 0, 1, 2
    };
    int selectbtnnum = 0;

    int somencnt = 0;
    int ricecnt = 0;
    int teacnt = 0;

    public GameObject uiback, uiserif, clearback, clearbtn, clearfade, blocker, titleback;
    public UILabel serif;
    public List<string> seriflabels;

    public TweenAlpha summerfade;

    int serifcnt = 0;
    int stickcnt = 0;

    bool istea = false;
    bool isrice = false;
    bool issomen = false;
    bool isup = false;
    bool isselect = false;

    bool summerst = false;

    /// <summary>
    /// While the scene runs, each frame has a 1 in 100 chance, since Random.Range(0,100) returns 0
    /// to 99, to ring the bell if it is not already ringing. At 60 frames per second that is about
    /// once every 1.7 s on average.
    /// </summary>
    void Update(){
        if(summerst){
            int rand = Random.Range(0,100);
            if(rand == 5 && !AudioController.IsPlaying("summer_bell")){
                AudioController.Play("summer_bell");
            }
        }
    }
    public void TitleShow(){
        AudioController.PlayMusic("summer_semi_1");
        blocker.SetActive(true);
        summerfade.PlayForward();
        StartCoroutine(ITitleFadeFinish());
    }
    /// <summary>
    /// Once the fade-in has had 2 s, its collider is turned off so it no longer covers the screen.
    /// </summary>
    IEnumerator ITitleFadeFinish(){
        yield return new WaitForSeconds(2f);
        summerfade.GetComponent<Collider>().enabled = false;
        blocker.SetActive(false);
    }

    public void OnStartBtn() {
        AudioController.Play("summer_bell");
        blocker.SetActive(true);
        summerfade.GetComponent<Collider>().enabled = true;
        summerfade.PlayReverse();       
        StartCoroutine(StartAfter());
    }
    IEnumerator StartAfter(){
        yield return new WaitForSeconds(3f);
        titleback.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        summerfade.PlayForward();
        yield return new WaitForSeconds(2f);
        summerst = true;
        summerfade.GetComponent<Collider>().enabled = false;
        serifcnt++;
        serif.text = seriflabels[0];
        serif.color = new Color(1f,0.8f,0.9f);
        uiserif.SetActive(true);
        uiback.SetActive(true);
    }

    public void OnSummerFan() {
        if (!isup) {
            AudioController.Play("summer_up");
            upframe.SetActive(true);
            upfan.SetActive(true);
            uiback.SetActive(true);
            isup = true;
        }
    }

    public void OnUpSummerFanSwitch() {
        // When upfanbtnon_in is showing, the tap turns the fan on. The close-up tweens play
        // forward and the hint collider is enabled. Otherwise everything is reversed.
        if (upfanbtnon_in.activeSelf) {
            AudioController.Play("summer_switch");
            blocker.SetActive(true);
            up_hintcol.SetActive(true);
            upfanbtnon_in.SetActive(false);
            upfanbtnon_out.SetActive(true);
            upfanbtnoff.SetActive(false);
            upfanbtnoff_push.SetActive(true);
            uiback.SetActive(false);
            upfanmove.PlayForward();
            upfanstop.PlayForward();
            StartCoroutine(IFanAfter());
        } else {
            AudioController.Play("summer_switch");
            blocker.SetActive(true);
            up_hintcol.SetActive(false);
            upfanbtnon_in.SetActive(true);
            upfanbtnon_out.SetActive(false);
            uiback.SetActive(false);
            upfanmove.PlayReverse();
            upfanstop.PlayReverse();
            StartCoroutine(IFanAfter());
        }
    }

    /// <summary>
    /// Both switch directions end here. After 0.2 s the background fan swaps between moving and
    /// stopped and the off button pops back up. After 1 s in total, input returns.
    /// </summary>
    IEnumerator IFanAfter() {
        yield return new WaitForSeconds(0.2f);
        backfanmove.SetActive(!backfanmove.activeSelf);
        backfanstop.SetActive(!backfanstop.activeSelf);
        upfanbtnoff.SetActive(true);
        upfanbtnoff_push.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        blocker.SetActive(false);
        uiback.SetActive(true);
    }

    public void OnUpFanStop() {
        AudioController.Play("summer_up");
        upfan.SetActive(false);
        upfanhint.SetActive(true);
    }

    public void OnSummerTable() {
        if (!isup) {
            AudioController.Play("summer_up");
            upframe.SetActive(true);
            uptable.SetActive(true);
            serif.text = seriflabels[5];
            uiserif.SetActive(true);
            uiback.SetActive(true);
            isup = true;
        }
    }

    public void OnTableChopstick(int num) {
        // The first tap selects a slot and greys it. The second tap swaps the two slots' values
        // and refreshes both sprites. Tapping the same slot twice swaps it with itself and only
        // deselects it.
        if (!isselect){
            serif.text = string.Empty;
            uiserif.SetActive(false);
            isselect = true;
            selectbtnnum = num;
            chopsticks[num].GetComponent<SpriteRenderer>().color = Color.gray;
        } else {
            AudioController.Play("summer_put");
            isselect = false;
            int num1 = chopsticknum[selectbtnnum];
            int num2 = chopsticknum[num];
            chopsticknum[num] = num1;
            chopsticknum[selectbtnnum] = num2;
            chopsticks[num].ChangeNum(chopsticknum[num]);
            chopsticks[selectbtnnum].GetComponent<SpriteRenderer>().color = Color.white;
            chopsticks[selectbtnnum].ChangeNum(chopsticknum[selectbtnnum]);
            TableChopStick();
        }
    }

    void TableChopStick() {
        // Example from {0,1,2,3}: swapping slots 0 and 3 gives {3,1,2,0}. Then 1 and 3 gives
        // {3,0,2,1}, and 2 and 3 gives {3,0,1,2}, which matches. stickcnt becomes 1 so the next
        // back press runs IChopstickAfter.
        if (MyExtention.ListEqual(chopsticknum, chopstickans)) {
            blocker.SetActive(true);
            stickcnt++;
            serif.text = seriflabels[9];
            uiserif.SetActive(true);
        }
    }

    IEnumerator IChopstickAfter(){
        yield return new WaitForSeconds(1.5f);
        AudioController.Play("summer_up");
        uptable.SetActive(false);
        upframe.SetActive(false);
        serifcnt++;
        serif.text = seriflabels[6];
        serif.color = new Color(1f,0.8f,0.9f);
        uiserif.SetActive(true);
        uiback.SetActive(true);
    }

    public void OnLunchSomen() {
        if (!issomen) {
            AudioController.Play("summer_somen");
            somencnt++;
            blocker.SetActive(true);
            somen.gameObject.SetActive(true);
            somen.Play("move");
        }
    }

    /// <summary>
    /// Hides the animation each time. Only the second completion marks the noodles eaten, and only
    /// then is the all-three check made here.
    /// </summary>
    public void SomenAnimaFinished() {
        blocker.SetActive(false);
        somen.gameObject.SetActive(false);
        if (somencnt == 2) {
            issomen = true;
            upsomen.SetActive(false);
            upsomencol.SetActive(false);
            if (istea && issomen && isrice) {
                blocker.SetActive(true);
                StartCoroutine(ILunchFinished());
            }
        }
    }

    public void OnLunchRice() {
        if (!isrice) {
            AudioController.Play("summer_eat");
            ricecnt++;
            blocker.SetActive(true);
            // The first bite plays the first rice tween. The second plays the other tween, marks
            // rice done and removes its collider.
            if (ricecnt == 1) {
                uprice1.PlayForward();
            } else if (ricecnt == 2) {
                isrice = true;
                uprice2.PlayForward();
                upricecol.SetActive(false);
            }
            StartCoroutine(IRiceAfter());
        }
    }

    IEnumerator IRiceAfter() {
        yield return new WaitForSeconds(1f);
        blocker.SetActive(false);
        if (istea && issomen && isrice) {
            blocker.SetActive(true);
            yield return StartCoroutine(ILunchFinished());
        }
    }

    public void OnLunchTea() {
        if (!istea) {
            AudioController.Play("summer_drink");
            teacnt++;
            blocker.SetActive(true);
            // The first sip shows the second cup and plays the first tween. Any later sip marks
            // tea done.
            if (teacnt == 1) {
                uptea2.gameObject.SetActive(true);
                uptea1.PlayForward();
            } else {
                istea = true;
                uptea2.PlayForward();
                upteacol.SetActive(false);
            }
            StartCoroutine(ITeaAfter());
        }
    }

    /// <summary>
    /// Lowers blocker after 1 s. If this was the last of the three dishes, blocker is raised again
    /// for the lunch wrap-up.
    /// </summary>
    IEnumerator ITeaAfter() {
        yield return new WaitForSeconds(1f);
        blocker.SetActive(false);
        if (istea && issomen && isrice) {
            blocker.SetActive(true);
            yield return StartCoroutine(ILunchFinished());
        }
    }

    /// <summary>
    /// Moves serifcnt to 8, so the next back press starts IClearMove.
    /// </summary>
    IEnumerator ILunchFinished() {
        yield return new WaitForSeconds(1f);
        upframe.SetActive(false);
        uplunch.SetActive(false);
        serifcnt++;
        serif.text = seriflabels[8];
        uiserif.SetActive(true);
        uiback.SetActive(true);
    }

    IEnumerator IClearMove(){
        yield return new WaitForSeconds(1f);
        clearback.SetActive(true);
        yield return new WaitForSeconds(1f);
        clearbtn.SetActive(true);
        yield return new WaitForSeconds(1f);
        blocker.SetActive(false);
    }

    /// <summary>
    /// Clearing summerst stops the random bell. summerclear fires 2.5 s later, after the 2 s music
    /// fade.
    /// </summary>
    public void OnClearBtn(){
        clearbtn.SetActive(false);
        clearfade.SetActive(true);
        summerst = false;
        AudioController.Play("summer_close");
        AudioController.StopMusic(2f);
        StartCoroutine(IClearBtn());
    }
    IEnumerator IClearBtn(){
        yield return new WaitForSeconds(2.5f);
        summerclear.Invoke();
    }
    public void OnSummerBackBtn() {
        AudioController.Play("summer_close");
        // Order matters. An open fan hint closes first, then the dialogue steps for serifcnt are
        // tried, then the pending chopstick step. Only otherwise does the press close every
        // close-up and clear isup.
        if (upfanhint.activeSelf) {
            upfanhint.SetActive(false);
            upfan.SetActive(true);
        } else if (serifcnt == 1) {
            serifcnt++;
            serif.text = seriflabels[1];
        } else if (serifcnt == 2){
            serifcnt++;
            serif.text = seriflabels[2];
            serif.color = Color.white;
        } else if (serifcnt == 3){
            serifcnt++;
            serif.text = seriflabels[3];
        } else if (serifcnt == 4){
            serifcnt++;
            serif.text = seriflabels[4];
        } else if (serifcnt == 6){
            serifcnt++;
            upframe.SetActive(true);
            uplunch.SetActive(true);
            serif.text = seriflabels[7];
            serif.color = Color.white;
            uiserif.SetActive(true);
            uiback.SetActive(false);
            blocker.SetActive(false);
        } else if (serifcnt == 8){
            serifcnt++;
            uiserif.SetActive(false);
            uiback.SetActive(false);
            serif.text = string.Empty;
            StartCoroutine(IClearMove());
        } else if (stickcnt == 1) {
            stickcnt++;
            serif.text = string.Empty;
            uiserif.SetActive(false);
            uiback.SetActive(false);
            StartCoroutine(IChopstickAfter());
        } else {
            blocker.SetActive(false);
            upframe.SetActive(false);
            upfan.SetActive(false);
            uptable.SetActive(false);
            uiserif.SetActive(false);
            uiback.SetActive(false);
            serif.text = string.Empty;
            isup = false;
        }
    }
}
