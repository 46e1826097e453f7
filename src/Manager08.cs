/*
 * Drives the stage-specific puzzle flow for one stage of a GameManager-based room escape scene.
 * Inspector-bound methods react to taps by checking the inventory strings in item.item_state,
 * toggling scene objects, granting or consuming items, and opening close-up screens. Private flags
 * record which nested close-up is open so that BackBtnAction can step back one level per press.
 * Two counters, inputcnt and lastcnt, are raised to 1 by a gate puzzle and the offering animation,
 * and the next back press acts on them. That leads into the gate-opening animation and, at the
 * end, the white fade to the result screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Manager08 : GameManager
{
    /// <summary>
    /// ★st固有のオブジェクトとして自由に使ってくる変数
    /// </summary>


    //オブジェクト用
    [Header("St08変数")]
    [SerializeField] private St08Obj st08;

    //3Dの挙動があるもの(WorldUp)
    [SerializeField] private St08UpObj st08up;

    //3Dの挙動があるものを一時停止させるもの
    [SerializeField] private St08ColObj st08col;

    //StTween用
    [SerializeField] private St08TweenObj st08tween;


    /// <summary>
    ///それように使う変数(上のが使われてないときとそうでないときで使い分けて)
    /// </summary>

    int to;

    //ラストの選択肢時カウントを増やすことを許可するかどうか
    int lastcnt;

    //シーンで入力系の時をカウントするか
    int inputcnt;

    //木槌を持たせる
    bool Hammer;

    //アイスが割れているか時
    bool icebroken;

    //お餅が割れているか時
    bool mochibroken;
    /// <summary>
    /// Once the gate animation has run, GenkanSelectUp moves straight to screen 9 instead of
    /// opening the gate close-up.
    /// </summary>
    bool genkanclear;

    /// <summary>
    /// Close-up nesting flags set by Gimmic collider hits and item handlers; BackBtnAction reads
    /// them to pick which screen to reopen.
    /// </summary>
    bool up_mizuba;
    bool upup_mizuba;
    bool up_kanban;

    /// <summary>
    /// Set when the ladle is taken, so that Back returns to the basin close-up.
    /// </summary>
    bool gethisyaku;

    bool getwaterhisyaku;


    /// <summary>
    /// Raised while the offering panel is open and cleared by OsaisenClear or OsaisenNg.
    /// </summary>
    public bool osaisenui;
    /// <summary>
    /// Raised by UpOsaisen; BackBtnAction checks it first and restores the colliders that UpOsaisen
    /// swapped.
    /// </summary>
    public bool updamysanpai;

    public Animator anim;
    public Animator anim2;
    public Animator anim3;

    public GameObject result;
    public GameObject resultblock;
    public GameObject resultthx;

    public GameObject resultbtns;

    /// <summary>
    /// Assigned in Start after its short wait and opened by OnLineFriends.
    /// </summary>
    string line_url;

    /// <summary>
    /// The base coroutine has to finish first so that ui and the other inherited state are ready
    /// before the tool panels are shown.
    /// </summary>
    protected override IEnumerator Start()
    {
        //既定の処理（これは消さないで！）
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);


        yield return new WaitForSeconds(0.01f);

        line_url = "http://line.example/friends";

        AudioController.PlayMusic("NewYear");
    }

    /// <summary>
    /// 毎フレーム呼ばれる関数
    /// </summary>
    protected override void StageUpdate()
    {
        // Checked every frame while the offering close-up is open, so the overlay follows the
        // current inventory selection.
        if (up_screen.now_up == "Up_Scr09_Osaisen")
        {
            if (item.item_state.Contains("item_Goen_u"))
            {
                st08.scr09damyblack.SetActive(false);
            }
            else
            {
                st08.scr09damyblack.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 3Dや2Dのギミック。成功するとヒットしたオブジェクトのTransformが渡されます
    /// </summary>
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        string require = string.Empty;
        string target = string.Empty;

        //3Dのオブジェクトがヒットしていた場合
        if (obj3d != null)
        {
            require = obj3d.name;

            // Only the collider name is compared, so each of these objects must keep its exact
            // name in the scene.
            if (require == "upmizuba_col")
            {
                upup_mizuba = true;
            }
            else if(require == "scr09mizuba_col")
            {
                up_mizuba = true;
            }
            else if (require == "upkanban_col")
            {
                up_kanban = true;
            }
        }

        //2Dのオブジェクトがヒットしていた場合
        if (obj2d != null)
        {
            target = obj2d.name;
        }
    }

    public override void TapBtnAction(string text_gimmic = "")
    {
        base.TapBtnAction(text_gimmic);
    }

    //戻るボタンがおされた時の処理
    public override void BackBtnAction()
    {
        // The base handling runs first, and then the stage restores its own nested views. The
        // order of the branches sets priority: the offering view comes first, then the basin flags
        // from the innermost level outward.
        base.BackBtnAction();

        // Mirrors UpOsaisen: it hides the dummy view, shows the move panel, turns the three scene
        // colliders back on and turns the offering collider off.
        if(updamysanpai)
        {
            updamysanpai = false;
            ui.tool.action.btn_back.SetActive(false);
            st08.OsaisenUp_damy.SetActive(false);
            ui.tool.move.obj.SetActive(true);


            st08col.scr09kanban_col.enabled = true;
            st08col.scr09mizuba_col.enabled = true;
            st08col.scr09saisen_col.enabled = true;
            st08col.scr09sanpai_col.enabled = false;
        }
        else if(up_mizuba)
        {
            // Each branch clears just one flag and reopens its parent screen, so repeated Back
            // presses unwind one level at a time until the last branch clears up_mizuba itself.
            if(up_kanban)
            {
                UpscreenClose(true);
                up_kanban = false;
                UpscreenShow("Up_Scr09_Chouzuba_Huda", "upscreen", false);
            }
            else if(gethisyaku)
            {
                UpscreenClose(true);
                gethisyaku = false;
                UpscreenShow("Up_Scr09_Chouzuba", "upscreen", false);
            }
            else if (getwaterhisyaku)
            {
                UpscreenClose(true);
                getwaterhisyaku = false;
                UpscreenShow("Up_Scr09_Chouzuba", "upscreen", false);
            }
            else if(upup_mizuba)
            {
                UpscreenClose(true);
                upup_mizuba = false;
                UpscreenShow("Up_Scr09_Chouzuba_Huda", "upscreen", false);
            }
            else
            {
                up_mizuba = false;
                UpscreenClose(true);
            }
        }

        // These two checks run after the view handling above, on every back press, and not only
        // when a close-up was open.
        if (inputcnt == 1)
        {
            inputcnt += 1;
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            StartCoroutine(GenkanMoveAnim());
        }

        if (lastcnt == 1)
        {
            lastcnt += 1;
            ui.tool.move.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            AudioController.Play("select_result");




            StartCoroutine(ILastMove());
        }
    }

    /// <summary>
    /// The fixed waits add up to 3+3+0.5+2+1.2 = 9.7 seconds, plus the fade-out and fade-in calls.
    /// </summary>
    IEnumerator ILastMove()
    {
        yield return new WaitForSeconds(3f);
        //素材の白くするやつ
        ui.fade.i_fade.start_color = Color.white;
        ui.fade.i_fade.end_color = new Color(1, 1, 1, 0);

        yield return StartCoroutine(ui.fade.FadeOut(3f));

        yield return new WaitForSeconds(3f);
        // The result screen is enabled while the screen is fully white, so it appears as the
        // fade-in runs.
        ResuleMove();
        yield return StartCoroutine(ui.fade.FadeIn(3.5f));

        yield return new WaitForSeconds(0.5f);

        isresult = true;
        resultthx.SetActive(true);

        yield return new WaitForSeconds(2f);
        resultbtns.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        // The blocker is lifted last, after the buttons have been visible for 1.2 seconds.
        resultblock.SetActive(false);





    }

    //リザルトのファンページと終わる
    public void OnResultBtnSceneMove()
    {
        // Stops the result sound started in BackBtnAction, passing 2 seconds to the controller.
        AudioController.Stop("select_result", 2f);
    }

    //上パネル外の任意でイベント
    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
    }

    /// <summary>
    /// Raising gethisyaku makes the next Back press reopen the basin close-up instead of closing
    /// everything.
    /// </summary>
    public void GetWoodOke()
    {
        gethisyaku = true;
        ItemGet("item_Hishaku", false, true);
        UpscreenShow("item_Hishaku", "upscreen", false);
        // Both ladle objects are hidden so that it disappears from the basin views at every zoom
        // level.
        st08up.scr09woodokeup.SetActive(false);
        st08up.scr09woodokeupup.SetActive(false);

        TextShow("アイテムゲット時St08", 14, true);
    }

    public void GetWaterWoodOke()
    {
        // Needs the ladle selected and not already filled, so a second scoop does nothing.
        if(item.item_state.Contains("item_Hishaku_u") && !st08up.scr09hisyaku_water.activeSelf)
        {
            AudioController.Play("dustcloth");
            getwaterhisyaku = true;
            st08up.scr09hisyaku.SetActive(false);
            st08up.scr09hisyaku_water.SetActive(true);
            UpscreenShow("item_Hishaku", "upscreen", true);

            TextShow("ステージ08セリフ", 6, true);
        }
    }

    public void OnKanban()
    {
        // The hint shows only until WaterToBathe has activated the wet sign.
        if(!st08up.scr09wetkanbanup.activeSelf)
        {
            TextShow("ステージ08セリフ", 4, true);
        }
    }

    public void WaterToBathe()
    {
        // Needs the filled ladle, which GetWaterWoodOke produces, so the order is take the ladle,
        // fill it, then pour it.
        if(item.item_state.Contains("item_Hishaku_u") && st08up.scr09hisyaku_water.activeSelf)
        {
            AudioController.Play("dustcloth");
            ItemUse("item_Hishaku");
            st08up.scr09wetkanbanup.SetActive(true);
            st08up.scr09wetkanbanupup.SetActive(true);

            TextShow("ステージ08セリフ", 8, true);
        }
    }

    /// <summary>
    /// Swaps the colliders so that only the offering target can be hit while this view is open;
    /// BackBtnAction's first branch undoes exactly these four settings.
    /// </summary>
    public void UpOsaisen()
    {
        AudioController.Play("up");
        updamysanpai = true;
        st08.OsaisenUp_damy.SetActive(true);
        ui.tool.move.obj.SetActive(false);
        ui.tool.action.obj.SetActive(true);
        ui.tool.action.btn_back.SetActive(true);

        st08col.scr09kanban_col.enabled = false;
        st08col.scr09mizuba_col.enabled = false;
        st08col.scr09saisen_col.enabled = false;
        st08col.scr09sanpai_col.enabled = true;
    }


    public void UpSanpaiUi()
    {
        // Opens only with the coin item selected; otherwise a tap does nothing.
        if(item.item_state.Contains("item_Goen_u"))
        {
            AudioController.Play("up");
            osaisenui = true;
            // Blocks all other input and hides the top and action panels while the offering panel
            // is up.
            up_screen.allblocker.SetActive(true);
            ui.tool.top.obj.SetActive(false);
            ui.tool.action.obj.SetActive(false);
            st08.SanpaiUp_Ui.SetActive(true);

            st08col.scr09sanpai_col.enabled = false;
        }
    }

    /// <summary>
    /// Reverses the panel, blocker and collider changes of UpSanpaiUi; UIOsaisenClose does the same
    /// without the sound.
    /// </summary>
    public void UpSanpaiUiClose()
    {
        AudioController.Play("item");
        up_screen.allblocker.SetActive(false);
        st08col.scr09sanpai_col.enabled = true;
        st08.SanpaiUp_Ui.SetActive(false);

        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
    }

    /// <summary>
    /// The offering collider and button stay off here, and EventMode stays on for
    /// SaisenAnimColtroller.
    /// </summary>
    public void OsaisenClear()
    {
        osaisenui = false;

        st08.SanpaiUp_Ui.SetActive(false);
        st08.sanpaibutton.SetActive(false);

        st08col.scr09sanpai_col.enabled = false;

        EventMode(true);

        StartCoroutine(SaisenAnimColtroller());
    }

    /// <summary>
    /// Restores the panels and collider as a close does, then shows a text screen with the failure
    /// line.
    /// </summary>
    public void OsaisenNg()
    {
        osaisenui = false;
        up_screen.allblocker.SetActive(false);
        st08.SanpaiUp_Ui.SetActive(false);
        st08col.scr09sanpai_col.enabled = true;
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
        UpscreenClose(true);

        UpscreenShow("Up_Text", "upscreen");

        TextShow("ステージ08セリフ", 12, true);
    }

    public void UIOsaisenClose()
    {
        up_screen.allblocker.SetActive(false);
        st08col.scr09sanpai_col.enabled = true;
        st08.SanpaiUp_Ui.SetActive(false);
        ui.tool.top.obj.SetActive(true);
        ui.tool.action.obj.SetActive(true);
    }

    /// <summary>
    /// The waits add up to 1+0.5+1.9+0.5+3+0.8+0.5+0.3+1+2 = 11.5 seconds before the closing text.
    /// </summary>
    IEnumerator SaisenAnimColtroller()
    {
        yield return new WaitForSeconds(1f);

        anim2.SetBool("goen", true);
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("money-drop");

        yield return new WaitForSeconds(1.9f);

        anim3.SetBool("swing", true);

        yield return new WaitForSeconds(0.5f);

        AudioController.Play("bell_jinja");
        yield return new WaitForSeconds(3f);

        // Swapping hand01, hand02 and hand03 with a clap sound in between plays two claps frame by
        // frame.
        st08.hand01.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        AudioController.Play("clapping");
        st08.hand01.SetActive(false);
        st08.hand02.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        st08.hand02.SetActive(false);
        st08.hand01.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        AudioController.Play("clapping");

        st08.hand01.SetActive(false);
        st08.hand03.SetActive(true);

        yield return new WaitForSeconds(1f);

        //上テンの幕が開くのをと待ってみる
        yield return new WaitForSeconds(2f);

        // Raises lastcnt to 1 so that the next back press starts the ending in BackBtnAction.
        lastcnt++;

        AudioController.StopMusic(2f);

        TextShow("ステージ08セリフ", 10, true);

        // Brings back the action panel so that the player can press Back and trigger the ending.
        ui.tool.action.obj.SetActive(true);
    }

    public void WhiteOutView()
    {
    }

    //結果画面へ
    public void ResuleMove()
    {
        // Blocks input, starts the server send as a coroutine, and saves the stage without waiting
        // for the send to finish. It also hides the banner and rectangle ads before the result
        // panel is shown.
        up_screen.allblocker.SetActive(true);
        StartCoroutine(clear.ServerSend());
        clear.StageSave();
        AdExtension.Singleton<AdManager>.Instance.BannerHide();
        AdExtension.Singleton<AdManager>.Instance.RectangleHide();
        result.SetActive(true);
    }

    public void OnLineFriends()
    {
        Application.OpenURL(line_url);
    }


    public void GetStepladder()
    {
        st08.scr08kyatatu.SetActive(false);
        ItemGet("item_Stepladder", false, true);
        UpscreenShow("item_Stepladder", "upscreen");

        TextShow("アイテムゲット時St08", 0, true);
    }

    public void GatHammerstick()
    {
        st08.scr08hanmerstick.SetActive(false);
        st08up.scr08hanmerstick_up.SetActive(false);

        ItemGet("item_WoodHammer_02", false, true);
        UpscreenShow("item_WoodHammer_02", "upscreen");

        TextShow("アイテムゲット時St08", 2, true);
    }

   /// <summary>
   /// Three hammer taps break the ice. The first shows crack01, the second crack02, and the third
   /// sets icebroken, shows the ice pieces and hides icemax.
   /// </summary>
   public void HachiBoal()
    {
        if(item.item_state.Contains("item_WoodHammer_03_u") && !icebroken)
        {
            AudioController.Play("ice-crack");
            if (!st08up.scr08crack01.activeSelf)
            {
                st08up.scr08crack01.SetActive(true);
            }

            else if (st08up.scr08crack01.activeSelf && !st08up.scr08crack02.activeSelf)
            {
                st08up.scr08crack02.SetActive(true);
            }

            else if(st08up.scr08crack01.activeSelf && st08up.scr08crack02.activeSelf)
            {
                icebroken = true;

                // icebroken is already true here, so the hammer is used up only if the rice cake
                // was broken first; Brokenmochi covers the opposite order.
                if(mochibroken && icebroken)
                {
                    ItemUse("item_WoodHammer_03");
                }


                st08up.scr08ice001.SetActive(true);
                st08up.scr08ice002.SetActive(true);
                st08up.scr08ice003.SetActive(true);
                st08up.scr08ice004.SetActive(true);
                st08up.scr08icemax.SetActive(false);
            }

        }
        else
        {
            TextShow("ステージ08セリフ", 2, true);
        }

        // Once icemax is hidden, the animation starts. Its collider is disabled so that the
        // sequence cannot start a second time.
        if(!st08up.scr08icemax.activeSelf)
        {
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            st08col.scr08hachianim_col.enabled = false;
            StartCoroutine(IceMoveAnim());
        }
    }

    /// <summary>
    /// Input comes back 3 seconds after the ripple starts, and the ripple is hidden 7 seconds
    /// later.
    /// </summary>
    IEnumerator IceMoveAnim()
    {
        yield return new WaitForSeconds(1.5f);
        st08up.scr08Ripple.SetActive(true);
        anim.SetBool("ice", true);
        yield return new WaitForSeconds(3f);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);

        yield return new WaitForSeconds(7);

        st08up.scr08Ripple.SetActive(false);
    }

    public void MailBoxOpen()
    {
        // Stopping first makes rapid taps restart the sound instead of layering it; each tap
        // toggles the mailbox open or shut.
        AudioController.Stop("shelf1");
        AudioController.Play("shelf1");
        st08up.scr08openmailbox.SetActive(!st08up.scr08openmailbox.activeSelf);
    }

    public void GetChirashi()
    {
        st08up.scr08chirashi.SetActive(false);

        ItemGet("item_Flyer", false, true);
        UpscreenShow("item_Flyer", "upscreen");

        TextShow("アイテムゲット時St08", 12, true);
    }

    public void GetGoen()
    {
        st08up.scr08goen.SetActive(false);

        ItemGet("item_Goen", false, true);
        UpscreenShow("item_Goen", "upscreen");

        TextShow("アイテムゲット時St08", 10, true);
    }

    public void GenkanSelectUp()
    {
        // After the gate has been opened, the select tap jumps to screen 9.
        if(genkanclear)
        {
            OnScrTapMove(9);
        }
        else
        {
            OnUpCommon("Up_Scr08_Gate");
        }
    }

    public void PutYellowButton()
    {
        // Placing the button turns on the input object on the main screen and swaps the dummy
        // button for the yellow one in the close-ups.
        if(item.item_state.Contains("item_Y_Button"))
        {
            ItemUse("item_Y_Button");
            st08.scr08putyellobuttoninput.SetActive(true);
            st08up.scr08yellowbutton.SetActive(true);
            st08up.scr08yellowbuttonUp.SetActive(true);
            st08up.scr08damybutton.SetActive(false);
        }
    }

    /// <summary>
    /// Only raises the counter and shows a line; the gate opens on the next back press through
    /// BackBtnAction.
    /// </summary>
    public void GenkanGateInputClear()
    {
        inputcnt += 1;
        TextShow("共通セリフ", 6, true);
    }

    /// <summary>
    /// Sets genkanclear before moving to screen 9, so later taps in GenkanSelectUp go straight
    /// there.
    /// </summary>
    IEnumerator GenkanMoveAnim()
    {
        yield return new WaitForSeconds(0.5f);
        genkanclear = true;
        st08up.scr08genkanopen.SetActive(true);

        yield return new WaitForSeconds(1f);
        st08.scr08opengate.SetActive(false);
        st08.scr08putyellobuttoninput.SetActive(false);
        OnScrTapMove(9);

        yield return new WaitForSeconds(0.2f);

        UpscreenClose(true);


        ui.tool.action.obj.SetActive(true);
        EventMode(false);
    }

    public void OnStepladder()
    {
        // The placed stepladder object also acts as the flag that OnScrDaruma checks.
        if(item.item_state.Contains("item_Stepladder_u"))
        {
            AudioController.Play("stepladder_put");
            ItemUse("item_Stepladder");
            st08.scr07kyatatu.SetActive(true);
            st08up.scr07onkyatatu.SetActive(true);
        }
    }

    public void OnScrDaruma()
    {
        // The doll close-up opens only after OnStepladder has placed the ladder; otherwise a text
        // line is shown.
        if (st08.scr07kyatatu.activeSelf)
        {
            UpscreenShow("Up_Scr07_Dharma", "upscreen", true);
        }
        else
        {
            UpscreenShow("Up_Text");
            TextShow("ステージ08セリフ", 0, true);
        }
    }

    public void DarumaRightTap()
    {
        AudioController.Play("box1");

        st08up.scr07daruma_right.SetActive(false);
        st08up.scr07daruma_left.SetActive(true);
    }

    public void GetHummerHead()
    {
        st08up.scr07hammer_head.SetActive(false);

        ItemGet("item_WoodHammer_01", false, true);
        UpscreenShow("item_WoodHammer_01", "upscreen");

        TextShow("アイテムゲット時St08", 4, true);
    }

    public void AddHammer()
    {
        // && binds tighter than ||. The combine works when either hammer part is on the up screen
        // and the other part is selected, for example item_WoodHammer_01 on screen with
        // item_WoodHammer_02_u held.
        if(up_screen.now_up == "item_WoodHammer_01" && item.item_state.Contains("item_WoodHammer_02_u") ||
            up_screen.now_up == "item_WoodHammer_02" && item.item_state.Contains("item_WoodHammer_01_u"))
        {
            Hammer = true;
            // Both parts are used up and replaced by item_WoodHammer_03, which HachiBoal and
            // Brokenmochi require.
            ItemUse("item_WoodHammer_01");
            ItemUse("item_WoodHammer_02");

            ItemGet("item_WoodHammer_03", false, true);
            UpscreenClose(true);

            UpscreenShow("item_WoodHammer_03", "upscreen");
            TextShow("アイテムゲット時St08", 6, true);

        }
    }

    public void Brokenmochi()
    {
        // The first tap only drops the mandarin; hammer hits count only after that.
        if(!st08up.scr02mikandrop.activeSelf)
        {
            st08up.scr02mikandrop.SetActive(true);
            st08.scr02dropmikan.SetActive(true);
        }
        else if(item.item_state.Contains("item_WoodHammer_03_u") && !mochibroken)
        {
            AudioController.Play("stone-break");

            // Two hammer hits break it. The first shows broken01, and the second shows broken02,
            // reveals the button and sets mochibroken.
            if (!st08up.scr02broken01.activeSelf && st08up.scr02mikandrop.active)
            {
                st08up.scr02broken01.SetActive(true);
                st08.scr02brokenmoshi01.SetActive(true);
            }

            else if (!st08up.scr02broken02.activeSelf && st08up.scr02mikandrop.active)
            {
                st08up.scr02broken02.SetActive(true);
                st08up.scr02yubinbutton.SetActive(true);
                st08.scr02brokenmoshi02.SetActive(true);
                mochibroken = true;
                // Whichever of this and the ice finishes second consumes the hammer.
                if (mochibroken && icebroken)
                {
                    ItemUse("item_WoodHammer_03");
                }
            }

        }

    }

    /// <summary>
    /// Takes the button revealed by the second break in Brokenmochi; PutYellowButton later places
    /// it.
    /// </summary>
    public void GetGateButton()
    {
        st08up.scr02yubinbutton.SetActive(false);
        ItemGet("item_Y_Button", false, true);
        UpscreenShow("item_Y_Button", "upscreen");

        TextShow("アイテムゲット時St08", 8, true);
    }

    [System.Serializable]
    public class St08Obj
    {
        public GameObject scr08kyatatu;

        public GameObject scr08hanmerstick;

        public GameObject scr08opengate;

        public GameObject scr08putyellobuttoninput;

        public GameObject scr02dropmikan;

        public GameObject scr02brokenmoshi01;

        public GameObject scr02brokenmoshi02;

        public GameObject OsaisenUp_damy;

        public GameObject SanpaiUp_Ui;

        public GameObject sanpaibutton;

        public GameObject scr07kyatatu;

        public GameObject hand01;

        public GameObject hand02;

        public GameObject hand03;

        public GameObject goen;

        public GameObject snowout;
        public GameObject scr09damyblack;
    }

    [System.Serializable]
    public class St08UpObj
    {
        public GameObject scr08hanmerstick_up;

        public GameObject scr08goen;

        public GameObject scr08openmailbox;

        public GameObject scr08chirashi;

        public GameObject scr08yellowbutton;

        public GameObject scr08yellowbuttonUp;
        public GameObject scr08damybutton;

        public GameObject scr08genkanopen;



        public GameObject scr08crack01;
        public GameObject scr08crack02;

        public GameObject scr08icemax;
        public GameObject scr08ice001;
        public GameObject scr08ice002;
        public GameObject scr08ice003;
        public GameObject scr08ice004;

        public GameObject scr08Ripple;

        public GameObject scr07daruma_left;

        public GameObject scr07daruma_right;

        public GameObject scr07hammer_head;

        public GameObject scr07onkyatatu;

        public GameObject scr02mikandrop;

        public GameObject scr02broken01;

        public GameObject scr02broken02;

        public GameObject scr02yubinbutton;

        public GameObject scr09woodokeup;

        public GameObject scr09woodokeupup;

        public GameObject scr09wetkanbanup;

        public GameObject scr09wetkanbanupup;
        public GameObject scr09hisyaku;
        public GameObject scr09hisyaku_water;
    }

    [System.Serializable]
    public class St08ColObj
    {

        public Collider scr07daruma_col;

        public Collider scr09mizuba_col;

        public Collider scr09kanban_col;

        public Collider scr09saisen_col;

        public Collider scr08hachianim_col;

        public Collider scr09sanpai_col;
    }

    [System.Serializable]
    public class St08TweenObj
    {
        public TweenAlpha craphand;
        public TweenAlpha hands01;
        public TweenAlpha hands02;
    }
}
