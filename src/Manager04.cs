/*
 * Drives stage 4 on top of GameManager. Public handlers wired to taps hand out and use items, flip
 * up-screen objects and start timed coroutines. Progress is kept in counters: a handler or
 * coroutine raises a counter to 1, and the next BackBtnAction raises it to 2. This makes each
 * follow-up (NenmatuNiwaMove, IKarutaAfter, Clear_four) run once, right after the current up
 * screen is dismissed. The television countdown, the switch to day objects through NightAndDay and
 * the stage clear are coroutine sequences with fixed waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager04 : GameManager
{

    [Header("St04変数")]
    [SerializeField] private St04Obj st04;
    /// <summary>
    /// Serializable so the inspector shows these scene references as one group; St04UpObj,
    /// St04ColObj and St04TweenObj follow the same pattern.
    /// </summary>
    [System.Serializable]
    public class St04Obj
    {
        //ステージ関係
        public GameObject obj_Day_Niwa;
        public GameObject Niwa_sekisetu;
        public GameObject SnowSystem;
        public GameObject obj_Day_Kane;
        public GameObject obj_Day_Rouka;
        public GameObject obj_Day_Ima_window;
        public GameObject obj_Day_Hanare;
        public GameObject obj_rousokuon;
        public GameObject obj_rousokubackkey;
        public GameObject televisionon;
        public GameObject ojyu;
        public GameObject karuta;
        public GameObject sugoroku;
        public GameObject ojyu_after;
        public GameObject barakaruta;
        public GameObject crackmochi;
        public GameObject imaojyu;
        public GameObject cracker01;
        public GameObject cracker02;
        public GameObject cracker03;
        public GameObject cracker04;
    }

    [SerializeField] private St04UpObj st04up;
    [System.Serializable]
    public class St04UpObj
    {
        //アップスクリーン関係
        public GameObject mati;
        public GameObject eightbutton;
        public GameObject shelfopen;
        public GameObject rousokuon;
        public GameObject rousokubackkey;
        public GameObject Day_Kane_kane;
        public GameObject Day_Kane_tourou;
        public GameObject Day_Niwa_jizo;
        public GameObject Day_Niwa_jizo_up;
        public GameObject buttononremocon;
        public GameObject televiscene1;
        public GameObject televiscene2;
        public GameObject televiscene3;
        public GameObject count5;
        public GameObject count4;
        public GameObject count3;
        public GameObject count2;
        public GameObject count1;
        public GameObject sumaho;
        public GameObject ojyu_b_1;
        public GameObject ojyu_b_2;
        public GameObject ojyu_b_3;
        public GameObject ojyu_a_1;
        public GameObject ojyu_a_2;
        public GameObject ojyu_a_3;
        public GameObject upkaruta;
        public GameObject karuta_frame;
        public GameObject karu_words01;
        public GameObject karu_words02;
        public GameObject karu_words03;
        public GameObject scr03mochi;
        public GameObject karutaboxfuta;
    }

    [SerializeField] private St04ColObj st04col;
    [System.Serializable]
    public class St04ColObj
    {
        //コライダー
        public Collider mati_col;
        public Collider television_col;
    }

    [SerializeField] private St04TweenObj st04tween;
    [System.Serializable]
    public class St04TweenObj
    {
        //Tween
        public TweenPosition MonookiDoor;
    }

    /// <summary>
    /// 0 until item_KeyMonooki is used on the door; Monookidoor raises it to 1, and the next
    /// BackBtnAction raises it to 2 and starts Clear_four.
    /// </summary>
    private int stagecnt;
    /// <summary>
    /// Raised to 1 at the end of NenmatuCountDownEnd; the next BackBtnAction raises it to 2 and
    /// starts NenmatuNiwaMove, so that move runs once.
    /// </summary>
    private int nenmatsucnt;
    /// <summary>
    /// Raised by KarutaBoxClear; at 1 the next BackBtnAction marks the box cleared and removes its
    /// lid through IKarutaAfter.
    /// </summary>
    private int karutacnt;
    /// <summary>
    /// Set by the first NightAndDay call; it limits that call's room swap to once and switches what
    /// NenmatuOkNenshiNg opens.
    /// </summary>
    private bool toshiakeobj;
    private bool karutaboxclear;
    /// <summary>
    /// Once set, every BackBtnAction also closes the up screen.
    /// </summary>
    private bool monookikeyget;
    /// <summary>
    /// Set when item_KeySshelf is used on the shelf; from then on OpenAndClose toggles the shelf.
    /// </summary>
    private bool hanareshelflock;
    /// <summary>
    /// True from NenmatuCountDownStart until the next BackBtnAction, which clears it and starts
    /// NenmatuCountDownEnd.
    /// </summary>
    private bool nenmatubool;//ブール

    protected override IEnumerator Start()
    {
        // base.Start runs to completion first; the tool bar and music start only after it.
        yield return StartCoroutine(base.Start());

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        AudioController.PlayMusic("ThisYear");
    }
    protected override void StageUpdate()
    {
    }

    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);
        string obj3dname = string.Empty;
        string obj2dname = string.Empty;

        // The names are read only for the debug log of the 2D object; no gimmick here branches on
        // them.
        if (obj3d != null) { obj3dname = obj3d.name; }
        if (obj2d != null)
        {
            obj2dname = obj2d.name;
            Debug.Log(obj2dname);
        }
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
        // Both screen cases are empty, so only base.LocationEvent has any effect.
        switch (screen_num)
        {
            case 0:

                break;

            case 1:

                break;
            default:
                break;
        }
    }

    public override void BackBtnAction()
    {
        // The checks below are separate ifs, so a single back press runs every one whose state is
        // set.
        base.BackBtnAction();
        if (monookikeyget) { UpscreenClose(true); }
        // Reopening the television screen right after closing it keeps the TV in view while
        // NenmatuCountDownEnd plays.
        if (nenmatubool)
        {
            nenmatubool = false;
            UpscreenClose(true);
            UpscreenShow("Up_Scr00_Television", "upscreen");
            StartCoroutine(NenmatuCountDownEnd());
        }
        if (nenmatsucnt == 1) { nenmatsucnt++; ui.tool.move.obj.SetActive(false); ui.tool.action.obj.SetActive(false); StartCoroutine(NenmatuNiwaMove()); }
        if (karutacnt == 1) { karutacnt++; karutaboxclear = true; UpEventStop(true); StartCoroutine(IKarutaAfter()); }
        if (stagecnt == 1) { stagecnt++; UpscreenShow("Up_Scr01_MonookiDoor", "upscreen"); UpEventStop(true); ui.tool.action.obj.SetActive(false); StartCoroutine(Clear_four()); }
    }

    private IEnumerator IKarutaAfter()
    {
        // UpEventStop(true), set in BackBtnAction, stays on through this 0.8 second wait and is
        // released only after the lid is hidden.
        yield return new WaitForSeconds(0.8f);
        AudioController.Play("key-in2");
        st04up.karutaboxfuta.SetActive(false);
        UpEventStop(false);
    }

    //-----------------------------------------
    /*ユニークボタン*/
    //-----------------------------------------
    public void NenmatuOkNenshiNg()
    {
        // Before the first NightAndDay call the tap moves to screen 6; after it, the tap opens the
        // Up_Scr04_Hanare_door up screen.
        if (!toshiakeobj) { OnScrTapMove(6); }
        else { OnUpCommon("Up_Scr04_Hanare_door"); }
    }

    public void GetMati()
    {
        // Turning off the match collider keeps the match from being picked up twice.
        st04col.mati_col.enabled = false;
        ItemGet("item_Match");
        UpscreenShow("item_Match", "upscreen");
        TextShow("アイテムゲット時St04", 0, true);
        st04up.mati.SetActive(false);
    }

    public void GetRemoconButton()
    {
        ItemGet("item_8button");
        UpscreenShow("item_8button", "upscreen");
        TextShow("アイテムゲット時St04", 4, true);
        st04up.eightbutton.SetActive(false);
    }

    public void OpenAndClose()
    {
        if (item.item_state.Contains("item_KeySshelf_u"))
        {
            ItemUse("item_KeySshelf");
            hanareshelflock = true;
            AudioController.Play("key-in2");
            TextShow("ステージ04セリフ", 4, true);
        }
        else if (hanareshelflock)
        {
            st04up.shelfopen.SetActive(!st04up.shelfopen.activeSelf);
            AudioController.Play("drawer");
        }
        else
        {
            TextShow("ステージ04セリフ", 2, true);
        }
    }
    public void TouroOnFireToGetKey()
    {
        // With item_Match_u present, a tap lights the candle and shows the key behind it in both
        // views. A later tap while that key is visible takes it and leaves the lit candle in the
        // room view.
        if (item.item_state.Contains("item_Match_u"))
        {
            AudioController.Play("fire_match");
            ItemUse("item_Match");
            st04up.rousokuon.SetActive(true);
            st04up.rousokubackkey.SetActive(true);
            st04.obj_rousokubackkey.SetActive(true);
        }
        else if (st04up.rousokubackkey.activeSelf)
        {
            ItemGet("item_KeySshelf");
            UpscreenShow("item_KeySshelf", "upscreen");
            TextShow("アイテムゲット時St04", 2, true);
            st04.obj_rousokuon.SetActive(true);
            st04.obj_rousokubackkey.SetActive(false);
            st04up.rousokubackkey.SetActive(false);
        }
    }

    public void IroriYomite()
    {
        if (!st04up.karuta_frame.activeSelf)
        {
            st04up.karuta_frame.SetActive(true);
        }
    }
    public void YomiteMekuri()
    {
        // Pages cycle 01 to 02 to 03; a tap on page 03 closes the frame and restores page 01, so
        // the next IroriYomite starts from the first page.
        if (st04up.karu_words01.activeSelf)
        {
            st04up.karu_words01.SetActive(false);
            st04up.karu_words02.SetActive(true);
            AudioController.Play("food_put");
        }
        else if (st04up.karu_words02.activeSelf)
        {
            st04up.karu_words02.SetActive(false);
            st04up.karu_words03.SetActive(true);
            AudioController.Play("food_put");
        }
        else if (st04up.karu_words03.activeSelf)
        {
            st04up.karuta_frame.SetActive(false);
            st04up.karu_words03.SetActive(false);
            st04up.karu_words01.SetActive(true);
            AudioController.Play("food_put");
        }
    }

    public void RemoconToButtonAfterAction()
    {
        // Attaching the button starts NenmatuCountDownStart; once it is attached, further taps
        // without the item do nothing.
        if (item.item_state.Contains("item_8button_u"))
        {
            ItemUse("item_8button");
            st04up.buttononremocon.SetActive(true);
            AudioController.Play("cable_set");
            StartCoroutine(NenmatuCountDownStart());
        }
        else if (!st04up.buttononremocon.activeSelf)
        {
            OnStageSerif(10);
        }
    }
    public void TapOjyuu()
    {
        // Each tap opens the first tier still closed. The third also swaps ojyu for ojyu_after and
        // reveals the karuta in both views for GetKaruta.
        if (st04up.ojyu_b_1.activeSelf)
        {
            st04up.ojyu_b_1.SetActive(false);
            st04up.ojyu_a_1.SetActive(true);
            AudioController.Play("parts-set");
        }
        else if (st04up.ojyu_b_2.activeSelf)
        {
            st04up.ojyu_b_2.SetActive(false);
            st04up.ojyu_a_2.SetActive(true);
            AudioController.Play("parts-set");
        }
        else if (st04up.ojyu_b_3.activeSelf)
        {
            st04.ojyu.SetActive(false);
            st04.ojyu_after.SetActive(true);
            st04up.ojyu_b_3.SetActive(false);
            st04up.ojyu_a_3.SetActive(true);
            st04.karuta.SetActive(true);
            st04up.upkaruta.SetActive(true);
            AudioController.Play("parts-set");
        }
    }

    public void GetKaruta()
    {
        ItemGet("item_CartaBox");
        UpscreenShow("item_CartaBox", "upscreen");
        TextShow("アイテムゲット時St04", 6, true);
        st04.karuta.SetActive(false);
        st04up.upkaruta.SetActive(false);
    }

    //-----------------------------------------
    /*ステージ進行イベント*/
    //-----------------------------------------
    private IEnumerator NenmatuCountDownStart()
    {
        TextClose();
        // Neither countdown coroutine leaves EventMode; it ends only with EventMode(false) at the
        // end of NenmatuNiwaMove.
        EventMode(true);
        nenmatubool = true;
        // The television collider stays off until the end of NenmatuNiwaMove, so the television
        // cannot be tapped again during the sequence.
        st04col.television_col.enabled = false;
        yield return new WaitForSeconds(1f);
        UpscreenShow("Up_Scr00_Television", "upscreen");
        ui.tool.action.obj.SetActive(false);
        ui.tool.move.obj.SetActive(false);
        yield return new WaitForSeconds(2f);
        st04up.televiscene1.SetActive(true);
        AudioController.Play("tv_title");
        TextShow("ステージ04セリフ", 16, true);
        // Only the action tool comes back; the move tool stays hidden while nenmatubool waits for
        // the back action.
        ui.tool.action.obj.SetActive(true);
    }

    private IEnumerator NenmatuCountDownEnd()
    {
        TextClose();
        EventMode(true);
        ui.tool.action.obj.SetActive(false);
        ui.tool.move.obj.SetActive(false);
        yield return new WaitForSeconds(2f);
        st04up.televiscene1.SetActive(false);
        st04up.televiscene2.SetActive(true);
        yield return new WaitForSeconds(1f);
        // count5 down to count1 show for one second each. With the opening 2 and 1 second waits
        // and the final 1 second, nenmatsucnt is raised 9 seconds after this coroutine starts.
        st04up.count5.SetActive(true);
        AudioController.Play("tv_countdown");
        yield return new WaitForSeconds(1f);
        st04up.count5.SetActive(false);
        st04up.count4.SetActive(true);
        AudioController.Play("tv_countdown");
        yield return new WaitForSeconds(1f);
        st04up.count4.SetActive(false);
        st04up.count3.SetActive(true);
        AudioController.Play("tv_countdown");
        yield return new WaitForSeconds(1f);
        st04up.count3.SetActive(false);
        st04up.count2.SetActive(true);
        AudioController.Play("tv_countdown");
        yield return new WaitForSeconds(1f);
        st04up.count2.SetActive(false);
        st04up.count1.SetActive(true);
        AudioController.Play("tv_countdown");
        yield return new WaitForSeconds(1f);
        st04up.count1.SetActive(false);
        st04up.televiscene2.SetActive(false);
        st04up.televiscene3.SetActive(true);
        AudioController.Play("tv_audience");
        st04.televisionon.SetActive(true);
        AudioController.StopMusic(1f);
        yield return new WaitForSeconds(1f);
        // Raises nenmatsucnt from 0 to 1, so the next BackBtnAction starts NenmatuNiwaMove.
        nenmatsucnt++;
        OnStageSerif(6);
        ui.tool.move.obj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
    }

    public void KarutaBox()
    {
        // Before karutaboxclear, a tap opens the box's button input screen. After it, a tap
        // removes the lid if it is still shown. Once the lid is gone, a tap swaps item_CartaBox
        // for item_KeyMonooki.
        if (!karutaboxclear) { OnUpCommon("item_CartaBox_Button_input"); }
        else if (karutaboxclear && st04up.karutaboxfuta.activeSelf)
        {
            AudioController.Play("key-in2");
            st04up.karutaboxfuta.SetActive(false);
        }
        else if (karutaboxclear && !st04up.karutaboxfuta.activeSelf)
        {
            ItemUse("item_CartaBox");
            ItemGet("item_KeyMonooki");
            UpscreenShow("item_KeyMonooki", "upscreen");
            TextShow("アイテムゲット時St04", 8, true);
            monookikeyget = true;
        }
    }
    public void KarutaBoxClear()
    {
        // Only counts; the lid opens on the following BackBtnAction through karutacnt.
        karutacnt++;
        OnCommonSerif(6);
    }
    public void Monookidoor()
    {
        // With the key, stagecnt goes to 1 and the door opens on the next back action. After that,
        // taps without the key show no line, because stagecnt is no longer 0.
        if (item.item_state.Contains("item_KeyMonooki_u"))
        {
            stagecnt++;
            ItemUse("item_KeyMonooki");
            AudioController.Play("key-in2");
            OnCommonSerif(6);
        }
        else if (stagecnt == 0)
        {
            OnCommonSerif(18);
        }
    }
    private IEnumerator Clear_four()
    {
        yield return new WaitForSeconds(1f);
        // Plays the door tween forward; 1.5 seconds later it stops the music and hands over to
        // StageClear.
        st04tween.MonookiDoor.PlayForward();
        AudioController.Play("door_open");
        yield return new WaitForSeconds(1.5f);
        AudioController.StopMusic(1f);
        ui.tool.action.obj.SetActive(true);
        StartCoroutine(StageClear());
    }

    private IEnumerator NenmatuNiwaMove()
    {
        UpscreenClose(true);
        ui.tool.move.obj.SetActive(false);
        EventMode(true);
        yield return new WaitForSeconds(1f);
        // Sequence: snow on, fade to Screen_04, switch to NewYear music and day objects, show
        // settled snow, snow off, fade back to Screen_00, then re-enable the television and the
        // tools. The move tool is hidden again after each ScreenMove and shown only at the end.
        st04.SnowSystem.SetActive(true);
        ui.fade.i_fade.StartCoroutine(MainFadeOut(1f));
        yield return new WaitForSeconds(2f);
        screen.ScreenMove("Screen_04");
        ui.tool.move.obj.SetActive(false);
        ui.fade.i_fade.StartCoroutine(MainFadeIn(1f));
        yield return new WaitForSeconds(3f);
        AudioController.PlayMusic("NewYear");
        // This is the first NightAndDay call, so it also runs the room swap under the toshiakeobj
        // check and sets that flag.
        NightAndDay(true);
        yield return new WaitForSeconds(2f);
        st04.Niwa_sekisetu.SetActive(true);
        yield return new WaitForSeconds(2f);
        st04.SnowSystem.SetActive(false);
        ui.fade.i_fade.StartCoroutine(MainFadeOut(1f));
        yield return new WaitForSeconds(2f);
        screen.ScreenMove("Screen_00");
        ui.tool.move.obj.SetActive(false);
        ui.fade.i_fade.StartCoroutine(MainFadeIn(1f));
        yield return new WaitForSeconds(2f);
        st04up.scr03mochi.SetActive(true);
        // Re-enables the television collider turned off in NenmatuCountDownStart.
        st04col.television_col.enabled = true;
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);
        EventMode(false);
        OnStageSerifBack(8);
    }
    public void NightAndDay(bool datatype)
    {
        // The Day_ objects and the listed up-screen objects follow datatype on every call.
        st04.obj_Day_Kane.SetActive(datatype);
        st04.obj_Day_Niwa.SetActive(datatype);
        st04.obj_Day_Rouka.SetActive(datatype);
        st04.obj_Day_Ima_window.SetActive(datatype);
        st04.obj_Day_Hanare.SetActive(datatype);

        st04up.Day_Niwa_jizo.SetActive(datatype);
        st04up.Day_Niwa_jizo_up.SetActive(datatype);
        st04up.Day_Kane_kane.SetActive(datatype);
        st04up.Day_Kane_tourou.SetActive(datatype);
        // Runs only on the first call. With datatype true, it shows ojyu, sugoroku, barakaruta,
        // sumaho, crackmochi and the three closed tiers. It also hides televisionon, televiscene3
        // and imaojyu.
        if (!toshiakeobj)
        {
            st04.ojyu.SetActive(datatype);
            st04.sugoroku.SetActive(datatype);
            st04.barakaruta.SetActive(datatype);
            st04up.sumaho.SetActive(datatype);
            st04.crackmochi.SetActive(datatype);
            st04.televisionon.SetActive(!datatype);
            st04up.televiscene3.SetActive(!datatype);
            st04up.ojyu_b_1.SetActive(datatype);
            st04up.ojyu_b_2.SetActive(datatype);
            st04up.ojyu_b_3.SetActive(datatype);
            st04.imaojyu.SetActive(!datatype);
            toshiakeobj = true;
        }
    }
}
