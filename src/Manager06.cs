/*
 * Runs stage 06 on top of GameManager. It answers taps and puzzle results from the scene, moves
 * items into and out of the inventory with ItemGet and ItemUse, and steps scene objects held in
 * the serialized St06 groups from one state to the next. Several steps come in two parts: a method
 * sets inputcnt, summercnt or clearcnt to 1 and shows a line of text, then the next background tap
 * in BackBtnAction sees the 1, moves it to 2 and runs the follow-up once. Coroutines that play
 * short scenes turn on EventMode, hide the action tool or raise allblocker, and undo this at their
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager06 : GameManager
{
    [Header("St06変数")]
    [SerializeField]
    private St06Obj st06;

    [SerializeField]
    private St06UpObj st06up;

    [SerializeField]
    private St06ColObj st06col;

    [SerializeField]
    private St06TweenObj st06tween;

    public Summer_Mode summer;

    /// <summary>
    /// Index of the screen that was open when eating started; SumahoTuchi uses it to return there.
    /// </summary>
    private int remanberscreen;
    /// <summary>
    /// inputcnt, clearcnt and summercnt act as one-shot triggers: BackBtnAction acts on one only
    /// when it equals exactly 1.
    /// </summary>
    private int inputcnt=0;
    private int clearcnt = 0;
    private int summercnt = 0;
    /// <summary>
    /// Set by HagoitaDrawerInputClear; until then HgoitaDrawerOpen only shows the lock close-up.
    /// </summary>
    private bool HagoitaClear=false;
    /// <summary>
    /// True once the summer sequence ends; after that StageUpdate hides the move tool on each call.
    /// </summary>
    private bool issummer=false;
    /// <summary>
    /// Set when the mochi is eaten; isfirst0 makes the screen 0 notice in LocationEvent play only
    /// once.
    /// </summary>
    private bool iseat=false;
    private bool isfirst0=false;
    protected override IEnumerator Start()
    {
        // Waiting for the base Start coroutine to finish comes before the tool objects are shown.
        yield return StartCoroutine(base.Start());
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        AudioController.PlayMusic("NewYear");
    }



    protected override void StageUpdate()
    {
        if (issummer)
        {
            ui.tool.move.obj.SetActive(false);
        }
        // Maps the phone display's local y linearly onto the bar's local y. The display range is
        // 2.15 - (-2.36) = 4.51 and the bar span is -1.206 - 1.014 = -2.22, so a display at -2.36
        // puts the bar at 0, a display at 2.15 puts it at -2.22, and the midpoint -0.105 gives
        // -1.11.
        float max = -2.36f;
        float fin = 2.15f;
        float dis = fin - max;
        float daxs = 1.014f;
        float fins = -1.206f;
        float dis2 = fins - daxs;
        float nows = st06up.phonedisplay.transform.localPosition.y;
        float nowdis = nows - max;
        float rate = nowdis / dis;
        float myy = dis2 * rate;
        // Only y changes; x is kept and z is set to 0.
        st06up.phonebar.transform.localPosition = new Vector3(st06up.phonebar.transform.localPosition.x, myy, 0);
    }


    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);
        string obj3dName = string.Empty;
        string obj2dName = string.Empty;

        // Names are read only for non-null objects, and the 3D name is written to the log.
        if (obj3d != null)
        {
            obj3dName = obj3d.name;
            Debug.Log(obj3dName);
        }
        if (obj2d != null)
        {
            obj2dName = obj2d.name;
        }
    }



    //画面変更の位置情報
    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
        if (screen_num == 0)
        {
            // The notice needs both the mochi eaten and a first arrival; later arrivals at screen
            // 0 show nothing.
            if (iseat)
            {
                if (!isfirst0)
                {
                    AudioController.Play("smartphone");
                    isfirst0 = true;
                    UpscreenShow("Up_Text", "upscreen", false);
                    TextShow("ステージ06セリフ", 8, true);
                }
            }
        }
    }


    //タップアクション
    public override void TapBtnAction(string text_gimmic = "")
    {
        base.TapBtnAction(text_gimmic);
    }

    //背景をタップ
    public override void BackBtnAction()
    {
        base.BackBtnAction();
        // Each block runs once, because its counter moves from 1 to 2 and later background taps
        // skip it.
        if (inputcnt == 1)
        {
            inputcnt++;
            UpEventStop(true);
            StartCoroutine(IDrawerAfter());
        }
        // Starting the summer part stops the music, closes the close-up, hides the top and move
        // tools and raises allblocker, which ISummerTitle lowers after the fade in.
        if (summercnt == 1)
        {
            summercnt++;
            AudioController.StopMusic(2);
            UpscreenClose(true);
            ui.tool.top.obj.SetActive(false);
            ui.tool.move.obj.SetActive(false);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(ISummerTitle());
        }
        if (clearcnt == 1)
        {
            clearcnt++;
            // allblocker stays up while StageClear runs.
            up_screen.allblocker.SetActive(true);
            StartCoroutine(StageClear());
        }
    }



    private IEnumerator IDrawerAfter()
    {
        // The UpEventStop(true) set in BackBtnAction stays on through this 0.8 second delay and is
        // turned off only after the drawer is open and its line is shown.
        yield return new WaitForSeconds(0.8f);
        AudioController.Play("drawer");
        st06up.hagoitadrawer_open.SetActive(true);
        TextShow("共通セリフ", 6, true);
        UpEventStop(false);

    }

    /// <summary>
    /// Each Get method hides the picked-up object, adds the item, shows it in the close-up and
    /// shows that item's line from the stage 06 item text.
    /// </summary>
    public void GetScr06Ami()
    {
        st06.scr06ami.SetActive(false);
        // Turning off the collider as well keeps the spot from being tapped again.
        st06col.ami_col.enabled = false;
        ItemGet("item_Ami", false, true);
        UpscreenShow("item_Ami", "upscreen", false);
        TextShow("アイテムゲット時St06", 0, true);
    }
    public void GetScr06Penchi()
    {
        st06.scr06penti.SetActive(false);
        st06up.penchi.SetActive(false);
        ItemGet("item_pliers", false, true);
        UpscreenShow("item_pliers", "upscreen", false);
        TextShow("アイテムゲット時St06", 2, true);
    }

    public void GetScr06Iwaibashi()
    {
        st06up.hagoita_iwaibashi.SetActive(false);
        ItemGet("item_Iwaihashi_01", false, true);
        UpscreenShow("item_Iwaihashi_01", "upscreen", false);
        TextShow("アイテムゲット時St06", 4, true);
    }

    /// <summary>
    /// Cycles the hagoita view from stand to front to back and back to stand, one step per call,
    /// with a sound only on the front-to-back step; if none of the three is active, nothing
    /// changes.
    /// </summary>
    public void SCR06HagoitaAction()
    {
        if (st06up.hagoita_stand.activeSelf)
        {
            st06up.hagoita_stand.SetActive(false);
            st06up.hagoita_front.SetActive(true);
        }
        else if (st06up.hagoita_front.activeSelf)
        {
            AudioController.Play("parts-set");
            st06up.hagoita_front.SetActive(false);
            st06up.hagoita_back.SetActive(true);
        }
        else if (st06up.hagoita_back.activeSelf)
        {
            st06up.hagoita_back.SetActive(false);
            st06up.hagoita_stand.SetActive(true);
        }

    }

    public void HagoitaDrawerInputClear()
    {
        // The first call sets inputcnt to 1, so the next background tap opens the drawer through
        // IDrawerAfter.
        inputcnt++;
        HagoitaClear = true;
        TextShow("共通セリフ", 0, true);
    }

    public void HgoitaDrawerOpen()
    {
        if (HagoitaClear)
        {
            // Stopping the sound first makes it restart on every toggle.
            AudioController.Stop("drawer");
            AudioController.Play("drawer");
            st06up.hagoitadrawer_open.SetActive(!st06up.hagoitadrawer_open.activeSelf);
            
        }
        else
        {
            OnUpCommon("UP_Scr06_UPUP_HagoitaShelf_Lock_01");
        }
    }

    public void OnSumaho()
    {
        // The hint shows only while the first view and its message are both visible.
        if (st06up.message.activeSelf && st06up.firstview.activeSelf)
        {
            TextShow("ステージ06セリフ", 10, true);
        }
    }

    /// <summary>
    /// Advances the phone one step per tap: first view to second, second to third, then the
    /// install, then the summer line.
    /// </summary>
    public void SmahoTapAction()
    {
        if (st06up.firstview.activeSelf)
        {
            TextClose();
            st06up.message.SetActive(false);
            st06up.machiuke.SetActive(true);
            st06up.firstview.SetActive(false);
            st06up.secondview.SetActive(true);
        }
        else if (st06up.secondview.activeSelf)
        {
            st06up.secondview.SetActive(false);
            st06up.thirdview.SetActive(true);
        }
        else if (st06up.thirdview.activeSelf && st06up.sma_install.activeSelf)
        {
            // The install hides the action tool and enters EventMode while InstallNowAnim shows
            // sma_now for 2 seconds and then sma_open.
            st06up.sma_install.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            StartCoroutine(InstallNowAnim());
        }
        else if (st06up.thirdview.activeSelf && st06up.sma_open.activeSelf&&!issummer&&summercnt==0)
        {
            // summercnt becomes 1, so the next background tap starts the summer title; the
            // issummer and counter checks keep this line from repeating.
            summercnt++;
            TextShow("ステージ06セリフ", 22, true);
        }

    }

    private IEnumerator InstallNowAnim()
    {
        st06up.sma_now.SetActive(true);
        yield return new WaitForSeconds(2);
        st06up.sma_now.SetActive(false);
        st06up.sma_open.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);
    }

    private IEnumerator ISummerTitle()
    {
        // The location change and the title happen while the screen is faded out.
        yield return StartCoroutine(ui.fade.FadeOut(2.0f));
        LocationMove("Summer");

        summer.TitleShow();
        yield return StartCoroutine(ui.fade.FadeIn(2.0f));
        up_screen.allblocker.SetActive(false);
    }


    /// <summary>
    /// Disabling the charge collider keeps the phone from being tapped again, and allblocker stays
    /// up until ISummerAfter has faded back in.
    /// </summary>
    public void SummerFinished()
    {
        issummer = true;
        st06up.jyudenmax.GetComponent<Collider>().enabled = false;
        up_screen.allblocker.SetActive(true);
        StartCoroutine(ISummerAfter());
    }

    private IEnumerator ISummerAfter()
    {
        yield return StartCoroutine(ui.fade.FadeOut(2.0f));
        LocationMove("00");
        st06.scr00futon.SetActive(true);
        st06.scr00day.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        AudioController.PlayMusic("NewYear");
        yield return StartCoroutine(ui.fade.FadeIn(2.0f));
        ui.tool.top.obj.SetActive(true);
        // The move tool stays hidden here, as StageUpdate also does while issummer is true.
        ui.tool.move.obj.SetActive(false);
        up_screen.allblocker.SetActive(false);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ06セリフ", 12, true);


    }

    public void OnFuton()
    {
        // clearcnt at 1 lets the next background tap start StageClear; a second call before that
        // tap leaves it at 2, and BackBtnAction then skips it.
        clearcnt++;
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ06セリフ", 16, true);
    }

    public void HariganeCutPenchi()
    {
        // Has three states: with item_pliers_u in item_state and the wire not yet cut, the cut
        // uses up the pliers; once the wire is cut, each call toggles the drawer; otherwise hint
        // 18 shows.
        if (item.item_state.Contains("item_pliers_u") && st06up.hariganeoff.activeSelf == false)
        {
            AudioController.Play("scissors");
            st06up.hariganeoff.SetActive(true);
            st06.scr03harigane.SetActive(false);
            ItemUse("item_pliers");
            TextShow("ステージ06セリフ", 0, true);
        }
        else if (st06up.hariganeoff.activeSelf)
        {
            AudioController.Play("box1");
            st06up.shindraweropen.SetActive(!st06up.shindraweropen.activeSelf);
        }
        else
        {
            TextShow("ステージ06セリフ", 18, true);
        }
    }

    public void GetScr03Mochi()
    {
        st06up.shinkmochi.SetActive(false);
        ItemGet("item_Mochi_01", false, true);
        UpscreenShow("item_Mochi_01", "upscreen", false);
        TextShow("アイテムゲット時St06", 6, true);
    }

    public void GetScr03Kinako()
    {
        st06up.shinkkinako.SetActive(false);
        ItemGet("item_Kinako_01", false, true);
        UpscreenShow("item_Kinako_01", "upscreen", false);
        TextShow("アイテムゲット時St06", 8, true);
    }

    /// <summary>
    /// Roasting goes in order, one step per call: take off the pot, place the grill with
    /// item_Ami_u, put on the mochi with item_Mochi_02_u, then lift it with item_Iwaihashi_01_u
    /// once it has puffed. Branches are tested from the top, so the first match wins.
    /// </summary>
    public void IroriMochiYakiMaster()
    {
        if (st06up.nabeoff.activeSelf == false)
        {
            AudioController.Play("cup-put");
            st06.scr02nabe_out.SetActive(true);
            st06up.nabeoff.SetActive(true);
        }
        else if (item.item_state.Contains("item_Ami_u") && st06up.nabeoff.activeSelf)
        {
            AudioController.Play("grill_put");
            ItemUse("item_Ami");
            st06up.onami.SetActive(true);
            st06.scr02_on_ami.SetActive(true);
        }
        else if (item.item_state.Contains("item_Mochi_02_u") && st06up.onami.activeSelf)
        {
            st06.scr02_on_mochi.SetActive(true);
            st06up.mochibefore.SetActive(true);
            ItemUse("item_Mochi_02");
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            StartCoroutine(MochiwoYakou());


        }
        else if (item.item_state.Contains("item_Iwaihashi_01_u") && st06up.mochibyooon.activeSelf)
        {
            ItemUse("item_Iwaihashi_01");
            ItemGet("item_Iwaihashi_02", false, true);

            st06up.mochibefore.SetActive(false);
            st06.scr02_on_mochi.SetActive(false);
            st06up.mochibyooon.SetActive(false);
            UpscreenClose(true);
            UpscreenShow("item_Iwaihashi_02", "upscreen", false);
            st06up.iwai_mochi.SetActive(true);
            TextShow("アイテムゲット時St06", 10, true);

        }
        else if (st06up.mochibyooon.activeSelf)
        {
            // After roasting, a tap without the chopsticks selected shows hint 20.
            TextShow("ステージ06セリフ", 20, true);
        }
    }

    private IEnumerator MochiwoYakou()
    {
        yield return new WaitForSeconds(1);
        AudioController.Play("mochi_yaku");
        st06up.mochiafter.SetActive(true);
        yield return new WaitForSeconds(1);
        st06up.mochibyooon.SetActive(true);
        st06.scr02_mochi_yaketa.SetActive(true);
        yield return new WaitForSeconds(1);
        ui.tool.action.obj.SetActive(true);
        TextShow("ステージ06セリフ", 2, true);
        EventMode(false);
    }

    /// <summary>
    /// Guarded by moci02, so the swap from item_Mochi_01 to item_Mochi_02 happens only once;
    /// KinakoOpen is guarded the same way by kinakorap_open.
    /// </summary>
    public void MochiOpen()
    {
        if (st06up.moci02.activeSelf == false)
        {
            AudioController.Play("wrap-cut");
            st06up.moci01.SetActive(false);
            st06up.moci02.SetActive(true);
            ItemUse("item_Mochi_01");
            ItemGet("item_Mochi_02", false, true);
        }

    }
    public void KinakoOpen()
    {
        if (st06up.kinakorap_open.activeSelf == false)
        {
            AudioController.Play("wrap-cut");
            st06up.kinakorap_open.SetActive(true);
            ItemUse("item_Kinako_01");
            ItemGet("item_Kinako_02", false, true);
        }
    }

    /// <summary>
    /// With item_Kinako_02_u, the kinako goes on and the chopsticks become item_Iwaihashi_03; once
    /// it is on, the next call eats it and starts SumahoTuchi; with neither, hint 4 shows.
    /// </summary>
    public void KinakoKaketeEat()
    {
        if (item.item_state.Contains("item_Kinako_02_u"))
        {
            st06up.iwai_kinako.SetActive(true);
            ItemUse("item_Kinako_02");
            ItemUse("item_Iwaihashi_02");
            ItemGet("item_Iwaihashi_03", false, true);
            UpscreenClose(true);
            UpscreenShow("item_Iwaihashi_03", "upscreen", false);
            TextShow("ステージ06セリフ", 6, true);

        }
        else if (st06up.iwai_kinako.activeSelf)
        {
            AudioController.Play("eat1");
            iseat = true;
            st06up.iwai_kuu.SetActive(true);
            // Saved so that SumahoTuchi can come back to this screen after the notice.
            remanberscreen = screen.now_screen;
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            up_screen.allblocker.SetActive(true);
            StartCoroutine(SumahoTuchi());
        }
        else
        {
            TextShow("ステージ06セリフ", 4, true);
        }
    }

    /// <summary>
    /// Plays the phone notice away from the current screen: it fades to Screen_00, shows the
    /// charged phone and its message, enables the phone's collider, waits 2 seconds, then fades
    /// back.
    /// </summary>
    private IEnumerator SumahoTuchi()
    {
        yield return new WaitForSeconds(1);
        yield return StartCoroutine(ui.fade.FadeOut(2.0f));
        UpscreenClose(true);
        ItemUse("item_Iwaihashi_03");
        screen.ScreenMove("Screen_00");
        ui.tool.move.obj.SetActive(false);
        yield return StartCoroutine(ui.fade.FadeIn(2.0f));
        yield return new WaitForSeconds(1.0f);
        AudioController.Play("smartphone");
        st06.scr00sumahomax.SetActive(true);

        st06up.jyudenmax.GetComponent<Collider>().enabled = true;
        st06up.message.SetActive(true);
        UpscreenShow("Up_Text", "upscreen", false);
        TextShow("ステージ06セリフ", 8, true);
        ui.tool.action.obj.SetActive(false);
        yield return new WaitForSeconds(2);
        UpscreenClose(true);
        ui.tool.move.obj.SetActive(false);
        yield return StartCoroutine(ui.fade.FadeOut(2.0f));
        // The name is built as "Screen_0" plus the saved index, so screen 3 gives "Screen_03".
        screen.ScreenMove("Screen_0" + remanberscreen);
        yield return StartCoroutine(ui.fade.FadeIn(2.0f));
        ui.tool.move.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);
        up_screen.allblocker.SetActive(false);
    }


    /// <summary>
    /// Serializable groups, so the inspector can assign the scene objects the stage switches on and
    /// off.
    /// </summary>
    [System.Serializable]

    public class St06Obj
    {
        public GameObject scr06ami;
        public GameObject scr06penti;
        public GameObject scr00sumahomax;
        public GameObject scr00futon;
        public GameObject scr02nabe_out;
        public GameObject scr02_on_ami;
        public GameObject scr02_on_mochi;
        public GameObject scr02_mochi_yaketa;
        public GameObject scr03harigane;

        public GameObject scr00day;
    }

    [System.Serializable]
    public class St06UpObj
    {
        public GameObject iwai_mochi;
        public GameObject iwai_kinako;
        public GameObject iwai_kuu;
        public GameObject kinakorap_open;
        public GameObject moci01;
        public GameObject moci02;


        public GameObject phonedisplay;
        public GameObject phonebar;
        public GameObject firstview;
        public GameObject secondview;
        public GameObject thirdview;
        public GameObject sma_install;
        public GameObject sma_now;
        public GameObject sma_open;
        public GameObject jyudenmax;
        public GameObject message;
        public GameObject machiuke;

        public GameObject hagoita_stand;
        public GameObject hagoita_front;
        public GameObject hagoita_back;
        public GameObject penchi;
        public GameObject hagoitadrawer_open;
        public GameObject hagoita_iwaibashi;
        public GameObject hariganeoff;
        public GameObject shindraweropen;
        public GameObject shinkmochi;
        public GameObject shinkkinako;
        public GameObject nabeoff;
        public GameObject onami;
        public GameObject mochibefore;
        public GameObject mochiafter;
        public GameObject mochibyooon;
    }

    [System.Serializable]
    public class St06ColObj
    {
        public Collider ami_col;
    }

    [System.Serializable]
    public class St06TweenObj
    {
        public TweenAlpha eggwhite;
        public TweenPosition door1;
        public TweenPosition door2;
    }

}
