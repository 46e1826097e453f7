/*
 * Runs one stage of a Unity puzzle game on top of GameManager. GameManager calls the overridden
 * Start, StageUpdate, Gimmic and BackBtnAction hooks, and scene objects call the public handlers.
 * Handlers that finish a puzzle often just set a flag or bump a counter. BackBtnAction reads those
 * values when the close-up is dismissed and then plays the follow-up: an animation, a reset or the
 * stage clear. The main puzzle is a three-box tray. Dragged ingredients append codes to three int
 * lists, and AddChecker compares them with fixed answers. The other handlers hand out items and
 * toggle serialized GameObjects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//====================================================
// Scene02のすべての処理
//====================================================
public class Manager02 : GameManager
{
    //vector変数群
    Vector3 ebi1pos;
    /// <summary>
    /// Read from the ingredient colliders in Start. A rejected drop and the tray resets move a
    /// collider back to these points. Start has to finish before any drag can be restored
    /// correctly.
    /// </summary>
    Vector3 ebi2pos;
    Vector3 ebi3pos;
    Vector3 konbupos;
    Vector3 kamabokopos;

    //ボックスにセットするボックス内用の変数
    List<int> box01 = new List<int>();
    /// <summary>
    /// Ingredient codes used by the JubakoIn handlers are 1 for each shrimp, 4 for kamaboko and 5
    /// for konbu. Box 1 is solved when it holds exactly one konbu.
    /// </summary>
    List<int> box01answer = new List<int>() { 5 };

    /// <summary>
    /// Box 2 is solved when it holds exactly one kamaboko.
    /// </summary>
    List<int> box02 = new List<int>();
    List<int> box02answer = new List<int>() { 4 };

    /// <summary>
    /// Box 3 is solved when it holds all three shrimp and nothing else.
    /// </summary>
    List<int> box03 = new List<int>();
    List<int> box03answer = new List<int>() { 1, 1, 1 };

    /// <summary>
    /// The four serialized groups below are assigned in the inspector. The methods here use them
    /// without null checks, so an unassigned entry throws when its interaction runs.
    /// </summary>
    [Header("St02変数")]
    //ゲーム内で実際に動く座標を持つObj変数
    [SerializeField]
    St02Obj st02 = default;

    //アップ内で動く座標を持つObj変数
    [SerializeField]
    St02UpObj st02up = default;

    //タップ時のコリジョン
    [SerializeField]
    St02ColObj st02col = default;

    //各アニメーション
    [SerializeField]
    St02TweenObj st02tween = default;

    //実際に動かすゲームオブジェクトを管理している変数
    [System.Serializable]
    public class St02Obj
    {
        public GameObject screenblocker = default;
        public GameObject screenblocker2d = default;
        public GameObject kamaboko = default;
        public GameObject irori_ebi = default;
        public GameObject irori_door = default;
        public GameObject nekosama = default;
        public GameObject televion = default;
        public GameObject scr03komb = default;
        public GameObject osechinofutra = default;
    }

    //アップで起動するゲームオブジェクト
    [System.Serializable]
    public class St02UpObj
    {
        public GameObject kichen_drawer = default;
        public GameObject zori = default;
        public GameObject shink_konbu = default;
        public GameObject st07door = default;
        public GameObject scr07knifeobj = default;
        public GameObject mochi_drawer_top = default;
        public GameObject mochi_drawer_under = default;
        public GameObject drawer_cell = default;
        public GameObject damymikan = default;
        public GameObject damymochi = default;
        public GameObject iroridooropen = default;
        public GameObject niboshi = default;
        public GameObject cateatniboshi = default;
        public GameObject outcat = default;
        public GameObject kotatuinneko = default;
        public GameObject nekosonoatoni = default;
        public GameObject kotatuafter = default;
        public GameObject remocon_front = default;
        public GameObject remocon_back = default;
        public GameObject remocon_cover = default;
        public GameObject remocon_cell = default;
        public GameObject remoconafter = default;
        public GameObject televisionon = default;
        public GameObject zoriset = default;
        public GameObject osechi_reset_button = default;
        public GameObject futa = default;
        public GameObject ebi_dish = default;
        public GameObject konbu_dish = default;
        public GameObject kamaboko_dish = default;
        public GameObject futaend = default;
        public GameObject ebi01damy = default;
        public GameObject ebi02damy = default;
        public GameObject ebi03damy = default;
        public GameObject konbudamy = default;
        public GameObject kamabokodamy = default;
        public GameObject ebi01true = default;
        public GameObject ebi02true = default;
        public GameObject ebi03true = default;
        public GameObject konbuturue = default;
        public GameObject kamabokotrue = default;
        public GameObject ebi01false = default;
        public GameObject ebi02false = default;
        public GameObject kamabokofalse = default;
        public GameObject konbu01false = default;
        public GameObject konbu02false = default;
        /// <summary>
        /// Shown by AddChecker when two shrimp have been put into box 2. It stays visible until
        /// BackBtnAction hides it.
        /// </summary>
        public GameObject masterbroker = default;
        /// <summary>
        /// ZoomMochiTap and BackBtnAction index elements 0 and 1, so this list needs at least two
        /// entries.
        /// </summary>
        public List<GameObject> KagamiMochiList = default;
    }

    //なんか重くなるのでコリジョンが動きをし始めたらのスイッチを全部コリジョンオブジェクトで管理する
    [System.Serializable]
    public class St02ColObj
    {
        public Collider kamaboko_col = default;
        public Collider ebi_01_col = default;
        public Collider ebi_02_col = default;
        public Collider ebi_03_col = default;
        public Collider konbu_01_col = default;
        public Collider kamaboko_01_col = default;
        public Collider kotatu_niboshi_col = default;
        /// <summary>
        /// StageUpdate turns this on and off every frame, so setting it anywhere else is
        /// overwritten on the next frame.
        /// </summary>
        public Collider2D kichin_col = default;
    }

    //アニメーション系ゲームオブジェクトを纏めた
    [System.Serializable]
    public class St02TweenObj
    {
        /// <summary>
        /// Played by CatOut in a fixed order. kotatuoutneko is played in reverse.
        /// </summary>
        public TweenAlpha Catinkotatu = default;
        public TweenAlpha kotatuoutneko = default;
        public TweenAlpha niboteen;
    }
    /// <summary>
    /// Set by BackBtnAction once kitchencnt is 1. After that, OnKichinDrawer toggles the drawer
    /// instead of opening the input close-up.
    /// </summary>
    bool kichen_drawer_clear; //キッチンの戸棚のアップを押したフラグ

    /// <summary>
    /// Counts taps within the current two-tap half of the ZoomMochiTap cycle. It goes back to 0 on
    /// the second tap.
    /// </summary>
    int mochipage;
    bool upkichendrawer;
    bool mochiahead;
    /// <summary>
    /// Set on any mochi tap so that BackBtnAction puts the display back to its starting layout and
    /// clears the cycle state.
    /// </summary>
    bool kagamireset;

    //いろりに、ドアに○○を入るようになったので・・・
    //（あくまでイベントが進んだかどうか）
    bool iroridoorclear;

    /// <summary>
    /// Shrimp accepted into any box. At 3, AddChecker marks the shrimp as fully placed.
    /// </summary>
    int ebiint; //わさび和えのえび
    /// <summary>
    /// Scratch flags for Oseti. Each is set when the item is found in item.box_state and cleared
    /// again in the same call after use.
    /// </summary>
    bool haveebi;
    bool havekamaboko;
    bool havekonbu;

    //お重の盛り付け済かどうかのフラグ
    bool haveebi2;
    /// <summary>
    /// Together with haveebi2, these record which ingredients are plated in the tray. ResetJubako
    /// only restores plated ones.
    /// </summary>
    bool havekamaboko2;
    bool havekonbu2;

    //お重に1回づつ配置したフラグ
    bool ebiset;
    /// <summary>
    /// With ebiset and konbuset, all three must be true before AddChecker grades the boxes. A
    /// rejected konbu or kamaboko drop sets its flag back to false.
    /// </summary>
    bool kamabokoset;
    bool konbuset;


    /// <summary>
    /// Set once a battery has gone into the remote. It blocks further remote taps and is required
    /// by Televisionwoon.
    /// </summary>
    bool remoconset;


    /// <summary>
    /// Each one stays true once its box matched. Only ResetJubako (when all three are false) and
    /// IBoxNg clear them.
    /// </summary>
    bool box1ok;
    bool box2ok;
    bool box3ok;
    /// <summary>
    /// Set when the remote is flipped, so that closing the close-up shows its front and cover
    /// again.
    /// </summary>
    bool remoconreset;

    //お重動かしたフラグ
    int ebisecondintger;

    /// <summary>
    /// Once the remote has been taken, every later back press hides kotatuafter.
    /// </summary>
    bool getremocon;

    bool KnifeGet; //ボックスから取ったフラグ
    /// <summary>
    /// These four counters work the same way. A handler increments the counter, and BackBtnAction
    /// reacts only when it equals exactly 1, then raises it to 2, so each follow-up runs once.
    /// </summary>
    int iroricnt;//処理用のカウント
    int boxcnt;//処理用のカウント
    int kitchencnt;//処理用のカウント
    int stagecnt; //処理用のカウント

    /// <summary>
    /// When true, the next back press clears the flag and reopens the kitchen input close-up.
    /// </summary>
    bool Domattana; //おせちの蓋にある地面のドア取っていないかのを判定する(ドアのとこでも使う)

    /// <summary>
    /// Set by AddChecker's box 2 shrimp exit. The next back press then hides masterbroker and
    /// resets the tray.
    /// </summary>
    bool ebinotameni; //基本イベント

    /// <summary>
    /// This flag and houtyouflg are set by GetKamaboko and GetKnifescr02. When both are set,
    /// KnifeAndKamabokoChecker cuts the kamaboko and clears both.
    /// </summary>
    bool kamabokoflg; //鍵をクリアするためのフラグ
    bool houtyouflg; //鍵をクリアするためのフラグ

    /// <summary>
    /// Raised when the knife or kamaboko is picked up, so that the next back press runs
    /// KnifeAndKamabokoChecker once.
    /// </summary>
    bool allmightybokokama;
    /// <summary>
    /// 開始時の処理。引数としてステージ開始時の処理を記述する。 
    /// </summary>
    protected override System.Collections.IEnumerator Start()
    {
        // Waits for the base setup to finish before it touches the ui tools that the base class
        // exposes.
        yield return StartCoroutine(base.Start());

        ui.tool.top.obj.SetActive(true); ;
        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);

        // Waits briefly before reading the collider positions below, so they are taken after the
        // setup above.
        yield return new WaitForSeconds(0.01f);

        //条件チェック用のvector座標をセット
        ebi1pos = st02col.ebi_01_col.transform.localPosition;
        // These positions become the snap-back targets for every rejected drop and every tray
        // reset.
        ebi2pos = st02col.ebi_02_col.transform.localPosition;
        ebi3pos = st02col.ebi_03_col.transform.localPosition;
        konbupos = st02col.konbu_01_col.transform.localPosition;
        kamabokopos = st02col.kamaboko_01_col.transform.localPosition;

        AudioController.PlayMusic("ThisYear");
    }

    protected override void StageUpdate()
    {
        // While any close-up is open, now_up holds its name. The kitchen 2D collider is disabled
        // then, so taps on the close-up do not reach the kitchen behind it.
        if (up_screen.now_up != string.Empty)
        {
            st02col.kichin_col.enabled = false;
        }
        else
        {
            st02col.kichin_col.enabled = true;
        }
    }

    /// <summary>
    /// ギミック(コリジョン)が反応した際に起動するイベント。Managerにそれぞれ記載する
    /// </summary>
    /// <param name="obj3d"> 3Dのコリジョン</param>
    /// <param name="obj2d"> 2Dのコリジョン</param>
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        // The base handling runs first. This stage then reacts only to 2D hits, matched by object
        // name.
        base.Gimmic(obj3d, obj2d);
        string objname = string.Empty;

        string objname2 = string.Empty;

        if (obj3d != null)
        {
            objname = obj3d.name;

        }

        if (obj2d != null)
        {
            objname2 = obj2d.name;

            switch (objname2)
            {
                // Opens the kitchen drawer close-up and raises a 2D blocker. upkichendrawer makes
                // the next back press lower the blocker again.
                case "scr03_Kitchen_col":
                    OnUpCommon("Up_Scr03_Kitchen_drawer");
                    st02.screenblocker2d.SetActive(true);
                    upkichendrawer = true;
                    break;



                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 場面切り替えを行った際のイベント
    /// </summary>
    /// <param name="screen_num"> ゲーム上での場面コントローラー上じゃないよ</param>
    public override void LocationEvent(int screen_num)
    {

        base.LocationEvent(screen_num);
    }

    /// <summary>
    /// 戻るボタンを押した際のイベント。このゲームでは戻るボタンで必要な初期化がかなり多かったのでそれらは記載しておこう
    /// </summary>
    public override void BackBtnAction()
    {

        base.BackBtnAction();

        // Checked first, so a pending knife and kamaboko cut happens before the other resets run.
        if (allmightybokokama)
        {
            allmightybokokama = false;
            KnifeAndKamabokoChecker();
        }

        //おせち問題
        if (ebinotameni)
        {
            // Undoes the two-shrimps-in-box-2 state. UpEventStop(true) locks input until
            // ResetJubako calls UpEventStop(false).
            st02up.masterbroker.SetActive(false);

            UpEventStop(true);

            box01.Clear();
            box02.Clear();
            box03.Clear();

            // ResetJubako only does work while all three box?ok flags are false.
            ResetJubako();
        }

        if (Domattana)
        {
            Domattana = false;
            // Brings back the kitchen input close-up after DomaInputNg, so the player can try the
            // input again.
            UpscreenShow("Up_Scr03_Kitchen_drawer_input", "upscreen", false);
        }
        //アップを閉じた際に場面の初期化系は基本ここに記載してる
        //いろりの扉初期化系
        if (iroricnt == 1)
        {
            // Raising the counter to 2 keeps this block from running on later back presses. The
            // coroutine restores the UI that is hidden here.
            iroricnt += 1;

            EventMode(true);
            UpscreenBack();
            ui.tool.move.obj.SetActive(false);
            StartCoroutine(IroriClearAnim());
        }

        //おせち盛り付け系
        if (boxcnt == 1)
        {
            // Set by AddChecker on a full match. IBoxOk unlocks input about two seconds later.
            boxcnt += 1;
            UpEventStop(true);

            StartCoroutine(IBoxOk());
        }

        //キッチン戸棚系
        if (kitchencnt == 1)
        {


            // The counter is raised by OnKichinClear. From now on the kitchen drawer opens
            // directly.
            kitchencnt += 1;
            kichen_drawer_clear = true;
        }

        //ボックスへのアイテム付近のクリア調べた系
        if (stagecnt == 1)
        {
            // Set by EngawaEnd after the zori are placed. Clear_two then runs the stage clear.
            stagecnt += 1;
            UpEventStop(true);
            ui.tool.action.obj.SetActive(false);
            StartCoroutine(Clear_two());
        }

        //取ってたら抜けていいよ！系
        if (KnifeGet == true)
        {
            // Set by CutKamaboko, so the back press after a cut closes the close-up.
            KnifeGet = false;
            UpscreenClose(true);
        }
        //最初のシーンのキッチンを押していたよ系
        if (upkichendrawer == true)
        {
            upkichendrawer = false;
            st02.screenblocker2d.SetActive(false);
        }

        //鏡と餅の初期化系
        if (kagamireset == true)
        {
            st02up.KagamiMochiList[0].SetActive(true);
            st02up.KagamiMochiList[1].SetActive(true);

            st02up.damymochi.SetActive(false);
            st02up.damymikan.SetActive(false);
            kagamireset = false;
            mochipage = 0;
            mochiahead = false;
        }

        //リモコン初期化系
        if (remoconreset == true)
        {
            // Puts the remote back face-up with its cover on after RemoconFrontTap flipped it.
            st02up.remocon_front.SetActive(true);
            st02up.remocon_back.SetActive(false);
            st02up.remocon_cover.SetActive(true);
            remoconreset = false;
        }

        // Keeps kotatuafter hidden after every back press once the remote has been taken.
        if (getremocon == true)
        {
            st02up.kotatuafter.SetActive(false);
        }
    }

    /// <summary>
    /// Sets Domattana, so closing the message's close-up reopens the kitchen input.
    /// </summary>
    public void DomaInputNg()
    {
        Domattana = true;
        // TextShow appears to take a text sheet name and an entry index throughout this file.
        TextShow("ステージ02セリフ", 18, true);
    }

    /// <summary>
    /// ☆ステージのおせちを盛り付ける部分の処理
    /// </summary>
    public void Oseti()
    {
        // Opens the tray close-up, then plates every tray ingredient the player currently holds.
        OnUpCommon("Up_Scr03_Jubako");

        //持っているときだけ行う処理
        for (int i = 0; i < item.box_state.Count; i++)
        {
            //盛り付けるアイテムを持っているかどうか
            if (item.box_state[i] == "item_Shrimp")
            {
                haveebi = true;

                break;
            }
        }

        for (int i = 0; i < item.box_state.Count; i++)
        {
            //盛り付けるアイテムを持っているかどうか
            if (item.box_state[i] == "item_Konbu")
            {
                havekonbu = true;
                break;
            }
        }

        for (int i = 0; i < item.box_state.Count; i++)
        {
            //盛り付けるアイテムを持っているかどうか
            if (item.box_state[i] == "item_Kamaboko_02")
            {
                havekamaboko = true;
                break;
            }
        }

        if (haveebi == true)
        {
            AudioController.Play("food_put");
            ItemUse("item_Shrimp");
            st02up.ebi_dish.SetActive(true);
            st02up.ebi01damy.SetActive(true);
            st02up.ebi02damy.SetActive(true);
            st02up.ebi03damy.SetActive(true);

            haveebi = false;
            haveebi2 = true;
        }

        if (havekamaboko == true)
        {
            AudioController.Play("food_put");
            ItemUse("item_Kamaboko_02");
            st02up.kamaboko_dish.SetActive(true);
            st02up.kamabokodamy.SetActive(true);
            havekamaboko = false;
            havekamaboko2 = true;
        }

        if (havekonbu == true)
        {
            AudioController.Play("food_put");
            ItemUse("item_Konbu");
            st02up.konbu_dish.SetActive(true);
            st02up.konbudamy.SetActive(true);
            havekonbu = false;
            havekonbu2 = true;
        }
    }

    /// <summary>
    /// 後述のジュバコの各線にぶつかった際のイベント
    /// </summary>
    public void JubakoInEbi01()
    {
        //分類2か空だったら
        if (box03.Count == 0 || box03[0] == 1)
        {
            ebiint += 1;
            // If the shrimp 2 sprite is not showing yet, that sprite is shown instead of shrimp
            // 1's.
            if (st02up.ebi02true.activeSelf == false)
            {
                st02up.ebi02true.SetActive(true);
            }
            else
            {
                st02up.ebi01true.SetActive(true);
            }
            st02up.ebi01damy.SetActive(false);
            AudioController.Play("food_put");
            // Disabling the collider stops a placed shrimp from being dragged again. A rejected
            // drop moves it back and keeps it draggable.
            st02col.ebi_01_col.enabled = false;

            box03.Add(1);
            AddChecker();
        }
        else
        {
            st02col.ebi_01_col.transform.localPosition = ebi1pos;
            st02col.ebi_01_col.enabled = true;
        }
    }

    /// <summary>
    /// Drops shrimp 2 into box 3 under the same rule as shrimp 1. On success it enables shrimp 1's
    /// collider.
    /// </summary>
    public void JubakoInEbi02()
    {

        if (box03.Count == 0 || box03[0] == 1)
        {
            ebiint += 1;
            st02up.ebi02damy.SetActive(false);
            st02up.ebi02true.SetActive(true);
            // The shrimp sit in a stack. ResetJubako enables only shrimp 3, and each accepted
            // shrimp enables the one below it, so the order is 3, then 2, then 1.
            st02col.ebi_01_col.enabled = true;
            AudioController.Play("food_put");
            st02col.ebi_02_col.enabled = false;

            box03.Add(1);
            AddChecker();
        }
        else
        {
            st02col.ebi_02_col.transform.localPosition = ebi2pos;
            st02col.ebi_02_col.enabled = true;
        }
    }

    /// <summary>
    /// Shrimp 3 is the first shrimp that can be taken, so it is accepted only into an empty box 3.
    /// On success it enables shrimp 2's collider.
    /// </summary>
    public void JubakoInEbi03()
    {
        if (box03.Count == 0)
        {
            ebiint += 1;
            st02up.ebi03damy.SetActive(false);
            st02up.ebi03true.SetActive(true);
            st02col.ebi_02_col.enabled = true;
            AudioController.Play("food_put");
            st02col.ebi_03_col.enabled = false;

            box03.Add(1);
            AddChecker();
        }

        else
        {
            st02col.ebi_03_col.transform.localPosition = ebi3pos;
            st02col.ebi_03_col.enabled = true;
        }
    }


    //箱中の機材のチェッカー
    public void JubakoInEbi012()
    {
        if (box02.Count == 0 || box02[0] == 1)
        {
            // If the ebi01false sprite is already showing, the collider is moved back to its start
            // position. The next lines still disable it.
            if (st02up.ebi01false.activeSelf == true)
            {
                st02col.ebi_01_col.transform.localPosition = ebi1pos;
                st02col.ebi_01_col.enabled = true;
            }
            else
            {
                st02up.ebi01false.SetActive(true);
            }
            ebiint += 1;
            ebisecondintger += 1;
            st02up.ebi01damy.SetActive(false);
            AudioController.Play("food_put");
            st02col.ebi_01_col.enabled = false;

            box02.Add(1);
            AddChecker();
        }
        else
        {
            st02col.ebi_01_col.transform.localPosition = ebi1pos;
            st02col.ebi_01_col.enabled = true;
        }

    }

    /// <summary>
    /// Box 2 version of shrimp 2. It shows ebi02false first and ebi01false once that one is already
    /// visible, and it enables shrimp 1's collider.
    /// </summary>
    public void JubakoInEbi022()
    {

        if (box02.Count == 0 || box02[0] == 1)
        {
            if (st02up.ebi02false.activeSelf == false)
            {
                st02up.ebi02false.SetActive(true);
            }
            else
            {
                st02up.ebi01false.SetActive(true);
            }
            ebiint += 1;
            ebisecondintger += 1;
            st02up.ebi02damy.SetActive(false);
            st02col.ebi_01_col.enabled = true;
            AudioController.Play("food_put");
            st02col.ebi_02_col.enabled = false;

            box02.Add(1);
            AddChecker();
        }
        else
        {
            st02col.ebi_02_col.transform.localPosition = ebi2pos;
            st02col.ebi_02_col.enabled = true;
        }
    }

    /// <summary>
    /// Box 2 version of shrimp 3. It is accepted only into an empty box and enables shrimp 2's
    /// collider.
    /// </summary>
    public void JubakoInEbi032()
    {
        if (box02.Count == 0)
        {
            ebiint += 1;
            // Example: shrimp 3, then shrimp 2, both into box 2. ebisecondintger reaches 2 on the
            // second drop, and AddChecker shows masterbroker.
            ebisecondintger += 1;
            st02up.ebi03damy.SetActive(false);
            st02up.ebi02false.SetActive(true);
            st02col.ebi_02_col.enabled = true;
            AudioController.Play("food_put");
            st02col.ebi_03_col.enabled = false;

            box02.Add(1);
            AddChecker();
        }

        else
        {
            st02col.ebi_03_col.transform.localPosition = ebi3pos;
            st02col.ebi_03_col.enabled = true;
        }
    }

    /// <summary>
    /// Konbu into box 1 is always accepted, and it appends 5 whatever box 1 already holds.
    /// </summary>
    public void JubakoInKonbu()
    {

        konbuset = true;
        st02up.konbudamy.SetActive(false);
        st02up.konbuturue.SetActive(true);
        AudioController.Play("food_put");
        st02col.konbu_01_col.enabled = false;

        box01.Add(5);
        AddChecker();
    }

    /// <summary>
    /// Konbu into box 2 is accepted only when box 2 is empty. A rejected drop also clears konbuset.
    /// </summary>
    public void JubakoInKonbu2()
    {

        if (box02.Count == 0)
        {
            konbuset = true;
            st02up.konbudamy.SetActive(false);
            st02up.konbu01false.SetActive(true);
            AudioController.Play("food_put");
            st02col.konbu_01_col.enabled = false;

            box02.Add(5);
            AddChecker();
        }
        else
        {
            st02col.konbu_01_col.transform.localPosition = konbupos;
            st02col.konbu_01_col.enabled = true;
            konbuset = false;
        }
    }

    /// <summary>
    /// Konbu into box 3 is accepted only when box 3 is empty.
    /// </summary>
    public void JubakoInKonbu3()
    {

        if (box03.Count == 0)
        {
            konbuset = true;
            st02up.konbudamy.SetActive(false);
            st02up.konbu02false.SetActive(true);
            AudioController.Play("food_put");
            st02col.konbu_01_col.enabled = false;

            box03.Add(5);
            AddChecker();
        }
        else
        {
            st02col.konbu_01_col.transform.localPosition = konbupos;
            st02col.konbu_01_col.enabled = true;
            konbuset = false;
        }
    }

    /// <summary>
    /// Kamaboko into box 2 is accepted only when box 2 is empty, and it appends code 4.
    /// </summary>
    public void JubakoInKamaboko()
    {
        if (box02.Count == 0)
        {
            kamabokoset = true;
            st02up.kamabokodamy.SetActive(false);
            st02up.kamabokotrue.SetActive(true);
            AudioController.Play("food_put");
            st02col.kamaboko_01_col.enabled = false;
            box02.Add(4);
            AddChecker();
        }
        else
        {
            st02col.kamaboko_01_col.transform.localPosition = kamabokopos;
            st02col.kamaboko_01_col.enabled = true;
            kamabokoset = false;
        }
    }

    /// <summary>
    /// Kamaboko into box 3 is accepted only when box 3 is empty.
    /// </summary>
    public void JubakoInKamaboko3()
    {

        if (box03.Count == 0)
        {
            kamabokoset = true;
            st02up.kamabokodamy.SetActive(false);
            st02up.kamabokofalse.SetActive(true);
            AudioController.Play("food_put");
            st02col.kamaboko_01_col.enabled = false;

            box03.Add(4);
            AddChecker();
        }
        else
        {
            st02col.kamaboko_01_col.transform.localPosition = kamabokopos;
            st02col.kamaboko_01_col.enabled = true;
            kamabokoset = false;
        }
    }
    //箱中の機材のチェッカー
    public void AddChecker()
    {
        // While ebisecondintger is 2, this exit is taken on every call until a reset sets it back
        // to 0, so no grading happens in that state.
        if (ebisecondintger == 2)
        {
            TextShow("ステージ02セリフ", 20, true);
            //引っ掛かるからこっち使うよ
            st02up.masterbroker.SetActive(true);
            ebinotameni = true;

            return;
        }
        if (ebiint == 3)
        {
            ebiset = true;
        }
        // Example of the solved state: konbu in box 1 gives {5}, kamaboko in box 2 gives {4}, and
        // shrimp 3, 2 and 1 in box 3 give {1,1,1} with ebiint 3. All three comparisons then match.
        if (ebiset == true && konbuset == true && kamabokoset == true)
        {
            // The count check runs before ListEqual. Each box?ok flag stays true once set, even if
            // a later comparison fails.
            if (box01.Count == box01answer.Count && box01.ListEqual(box01answer) == true)
            {
                box1ok = true;
            }
            if (box02.Count == box02answer.Count && box02.ListEqual(box02answer) == true)
            {
                box2ok = true;
            }
            if (box03.Count == box03answer.Count && box03.ListEqual(box03answer) == true)
            {
                box3ok = true;
            }
            if (box1ok == true && box2ok == true && box3ok == true)
            {
                TextShow("ステージ02セリフ", 6, true);
                // boxcnt becomes 1, and the next back press runs IBoxOk through BackBtnAction.
                boxcnt += 1;
            }
            else
            {
                // A wrong layout locks input and empties the lists. ResetJubako then restores the
                // tray, but only if no box matched.
                UpEventStop(true);
                box01.Clear();
                box02.Clear();
                box03.Clear();

                ResetJubako();

            }
        }
    }

    /// <summary>
    /// Opens the finished tray after 1 second, shows the niboshi and hides the reset button. Input
    /// unlocks 1 second after that.
    /// </summary>
    IEnumerator IBoxOk()
    {
        yield return new WaitForSeconds(1.0f);
        AudioController.Play("box1");
        st02up.futa.SetActive(false);
        st02up.futaend.SetActive(true);
        st02up.niboshi.SetActive(true);
        st02up.osechi_reset_button.SetActive(false);
        st02.osechinofutra.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        UpEventStop(false);
    }

    /// <summary>
    /// Does nothing when any box?ok flag is true, so a solved or partly matched tray is left as it
    /// is.
    /// </summary>
    public void ResetJubako()
    {

        if (box1ok == false && box2ok == false && box3ok == false)
        {
            ebinotameni = false;
            ebisecondintger = 0;
            // Only plated shrimp are restored. The colliders go back to the stack order, where
            // only shrimp 3 can be dragged, with sorting orders 2 to 4.
            if (haveebi2 == true)
            {
                st02up.ebi01damy.SetActive(true);
                st02up.ebi02damy.SetActive(true);
                st02up.ebi03damy.SetActive(true);
                st02up.ebi01true.SetActive(false);
                st02up.ebi02true.SetActive(false);
                st02up.ebi03true.SetActive(false);

                st02up.ebi01false.SetActive(false);
                st02up.ebi02false.SetActive(false);

                st02col.ebi_01_col.transform.localPosition = ebi1pos;
                st02col.ebi_02_col.transform.localPosition = ebi2pos;
                st02col.ebi_03_col.transform.localPosition = ebi3pos;

                st02col.ebi_01_col.enabled = false;
                st02col.ebi_02_col.enabled = false;
                st02col.ebi_03_col.enabled = true;

                st02col.ebi_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;
                st02col.ebi_02_col.GetComponent<SpriteRenderer>().sortingOrder = 3;
                st02col.ebi_03_col.GetComponent<SpriteRenderer>().sortingOrder = 4;
                // ebiint is reset only inside this branch.
                ebiint = 0;
            }
            if (havekonbu2 == true)
            {
                st02up.konbudamy.SetActive(true);
                st02up.konbuturue.SetActive(false);
                st02up.konbu01false.SetActive(false);
                st02up.konbu02false.SetActive(false);

                st02col.konbu_01_col.transform.localPosition = konbupos;
                st02col.konbu_01_col.enabled = true;
                st02col.konbu_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;

            }
            if (havekamaboko2 == true)
            {
                st02up.kamabokodamy.SetActive(true);
                st02up.kamabokotrue.SetActive(false);
                st02up.kamabokofalse.SetActive(false);

                st02col.kamaboko_01_col.transform.localPosition = kamabokopos;
                st02col.kamaboko_01_col.enabled = true;
                st02col.kamaboko_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;
            }

            box1ok = false;
            box2ok = false;
            box3ok = false;
            ebiset = false;
            konbuset = false;
            kamabokoset = false;

            box01.Clear();
            box02.Clear();
            box03.Clear();
            // Releases the lock that the callers set with UpEventStop(true) before calling this.
            UpEventStop(false);
        }
    }

    /// <summary>
    /// After 0.5 seconds, resets every ingredient sprite and collider whatever the have*2 flags
    /// say. It leaves the box lists as they are, then unlocks input.
    /// </summary>
    IEnumerator IBoxNg()
    {
        yield return new WaitForSeconds(0.5f);
        ebinotameni = false;
        ebisecondintger = 0;
        st02up.ebi01damy.SetActive(true);
        st02up.ebi02damy.SetActive(true);
        st02up.ebi03damy.SetActive(true);
        st02up.konbudamy.SetActive(true);
        st02up.kamabokodamy.SetActive(true);
        st02up.ebi01true.SetActive(false);
        st02up.ebi02true.SetActive(false);
        st02up.ebi03true.SetActive(false);
        st02up.konbuturue.SetActive(false);
        st02up.kamabokotrue.SetActive(false);
        st02up.ebi01false.SetActive(false);
        st02up.ebi02false.SetActive(false);
        st02up.konbu01false.SetActive(false);
        st02up.konbu02false.SetActive(false);
        st02up.kamabokofalse.SetActive(false);

        st02col.ebi_01_col.transform.localPosition = ebi1pos;
        st02col.ebi_02_col.transform.localPosition = ebi2pos;
        st02col.ebi_03_col.transform.localPosition = ebi3pos;

        st02col.kamaboko_01_col.transform.localPosition = kamabokopos;
        st02col.konbu_01_col.transform.localPosition = konbupos;

        st02col.ebi_01_col.enabled = false;
        st02col.ebi_02_col.enabled = false;
        st02col.ebi_03_col.enabled = true;

        st02col.konbu_01_col.enabled = true;
        st02col.kamaboko_01_col.enabled = true;

        st02col.ebi_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;
        st02col.ebi_02_col.GetComponent<SpriteRenderer>().sortingOrder = 3;
        st02col.ebi_03_col.GetComponent<SpriteRenderer>().sortingOrder = 4;

        st02col.kamaboko_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;
        st02col.konbu_01_col.GetComponent<SpriteRenderer>().sortingOrder = 2;

        ebiint = 0;
        box1ok = false;
        box2ok = false;
        box3ok = false;
        ebiset = false;
        konbuset = false;
        kamabokoset = false;

        UpEventStop(false);
    }

    //☆☆☆各取得処理
    public void GetKamaboko()
    {

        // Marks the kamaboko as held for KnifeAndKamabokoChecker. allmightybokokama makes the next
        // back press attempt the cut.
        kamabokoflg = true;

        st02.kamaboko.SetActive(false);
        st02col.kamaboko_col.enabled = false;
        ItemGet("item_Kamaboko_01", false, true);
        UpscreenShow("item_Kamaboko_01", "upscreen", false);
        TextShow("アイテムゲット時St02", 4, true);
        allmightybokokama = true;
    }

    public void GetKonb()
    {

        // Hides both the close-up and the scene copies of the konbu before granting the item.
        st02up.shink_konbu.SetActive(false);
        st02.scr03komb.SetActive(false);
        ItemGet("item_Konbu", false, true);
        UpscreenShow("item_Konbu", "upscreen", false);
        TextShow("アイテムゲット時St02", 8, true);
    }

    public void OnKichinDrawer()
    {
        // Before kitchencnt has reached the clear state, a tap opens the input close-up instead of
        // the drawer.
        if (kichen_drawer_clear == true)
        {
            st02up.kichen_drawer.SetActive(!st02up.kichen_drawer.activeSelf);
            AudioController.Play("drawer");
        }
        else
        {
            OnUpCommon("Up_Scr03_Kitchen_drawer_input");
            st02.screenblocker2d.SetActive(false);
        }

    }

    public void OnKichinClear()
    {
        // BackBtnAction acts only when this counter is exactly 1, so solving twice before closing
        // the close-up would skip the unlock.
        kitchencnt += 1;
        TextShow("共通セリフ", 6, true);
    }

    public void GetZori()
    {
        ItemGet("item_Zouri", false, true);
        UpscreenShow("item_Zouri", "upscreen", false);
        TextShow("アイテムゲット時St02", 14, true);
        st02up.zori.SetActive(false);
    }

    /// <summary>
    /// Toggles the door object shown or hidden on each tap.
    /// </summary>
    public void GetST7door()
    {
        st02up.st07door.SetActive(!st02up.st07door.activeSelf);
    }

    public void GetNiboshi()
    {
        st02up.niboshi.SetActive(false);
        ItemGet("item_niboshi", false, true);
        UpscreenShow("item_niboshi", "upscreen", false);
        TextShow("アイテムゲット時St02", 10, true);
    }

    public void GetKnifescr02()
    {
        // Marks the knife as held. Together with kamabokoflg, this lets the next back press cut
        // the kamaboko.
        houtyouflg = true;

        st02up.scr07knifeobj.SetActive(false);
        ItemGet("item_Knife", false, true);
        UpscreenShow("item_Knife", "upscreen", false);
        TextShow("アイテムゲット時St02", 16, true);
        allmightybokokama = true;
    }

    public void CutKamaboko()
    {
        // Either order works: the knife close-up with the kamaboko item entry, or the kamaboko
        // close-up with the knife item entry.
        if ((up_screen.now_up == "item_Knife" && item.item_state.Contains("item_Kamaboko_01_u")) ||
            up_screen.now_up == "item_Kamaboko_01" && item.item_state.Contains("item_Knife_u"))
        {
            // Makes the next back press close the close-up.
            KnifeGet = true;
            // Cleared as KnifeAndKamabokoChecker does, so the next back does not cut again.
            houtyouflg = false;
            kamabokoflg = false;
            AudioController.Play("knife-cut");
            ItemUse("item_Knife");
            ItemUse("item_Kamaboko_01");
            ItemGet("item_Kamaboko_02", false, true);
            UpscreenShow("item_Kamaboko_02", "upscreen", false);
            TextShow("アイテムゲット時St02", 6, true);
        }
    }

    public void Madanieteinai()
    {
        TextShow("ステージ02セリフ", 0, true);
    }

    public void GetEbiAndMemo()
    {
        // The first tap takes the shrimp. Once it is gone, later taps open the memo close-up.
        if (st02.irori_ebi.activeSelf)
        {
            st02.irori_ebi.SetActive(false);
            ItemGet("item_Shrimp", false, true);
            UpscreenShow("item_Shrimp", "upscreen", false);
            TextShow("アイテムゲット時St02", 0, true);
        }
        else
        {
            OnUpCommon("Up_Scr02_Iori_memo");
        }
    }

    public void OnIoriDrawerTop()
    {
        // Tapping the top drawer while the lower one is open closes the lower one and opens the
        // top one. Otherwise the top drawer toggles.
        if (st02up.mochi_drawer_under.activeSelf)
        {
            st02up.mochi_drawer_under.SetActive(false);
            st02up.mochi_drawer_top.SetActive(true);
            AudioController.Play("drawer");
        }
        else
        {
            st02up.mochi_drawer_top.SetActive(!st02up.mochi_drawer_top.activeSelf);
            AudioController.Play("drawer");
        }
    }
    public void OnIoriDrawerUnder()
    {
        st02up.mochi_drawer_under.SetActive(!st02up.mochi_drawer_under.activeSelf);
        AudioController.Play("drawer");
    }
    public void GetCell()
    {
        st02up.drawer_cell.SetActive(false);
        ItemGet("item_Cell", false, true);
        UpscreenShow("item_Cell", "upscreen", false);
        TextShow("アイテムゲット時St02", 2, true);
    }

    /// <summary>
    /// This method and FromTheTopMochiTap both just open the mochi close-up.
    /// </summary>
    public void FromTheTopMochi()
    {

        OnUpCommon("Up_Scr02_Mochi");
    }

    public void FromTheTopMochiTap()
    {
        OnUpCommon("Up_Scr02_Mochi");
    }

    public void ZoomMochiTap()
    {
        mochipage += 1;
        kagamireset = true;
        AudioController.Play("food_put");
        if (mochiahead == false)
        {
            if (mochipage == 1)
            {

                st02up.KagamiMochiList[1].SetActive(false);
                st02up.damymikan.SetActive(true);
            }
            else if (mochipage == 2)
            {
                st02up.KagamiMochiList[0].SetActive(false);
                st02up.damymochi.SetActive(true);

                mochipage = 0;
                mochiahead = true;
            }
        }
        else
        {
            if (mochipage == 1)
            {
                st02up.KagamiMochiList[0].SetActive(true);
                st02up.damymochi.SetActive(false);
            }
            else if (mochipage == 2)
            {
                st02up.KagamiMochiList[1].SetActive(true);
                st02up.damymikan.SetActive(false);
                mochipage = 0;
                mochiahead = false;
            }

        }
    }

    public void IroriDoorInput()
    {
        // Before the door is solved, a tap opens the input close-up. Afterwards it moves straight
        // to screen 3.
        if (iroridoorclear == false)
        {
            OnUpCommon("Up_Scr02_Iori_Door");
        }
        else
        {
            OnScrTapMove(3);
        }
    }

    public void IroriInputClear()
    {
        // BackBtnAction starts IroriClearAnim when iroricnt is exactly 1.
        iroricnt += 1;
        TextShow("共通セリフ", 6, true);
    }

    /// <summary>
    /// Sets the solved flag, shows the door open for 1.5 seconds, moves to screen 3, closes the
    /// close-up and gives back the UI that BackBtnAction hid.
    /// </summary>
    IEnumerator IroriClearAnim()
    {

        iroridoorclear = true;
        st02up.iroridooropen.SetActive(true);
        st02.irori_door.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        OnScrTapMove(3);
        yield return new WaitForSeconds(0.2f);
        UpscreenClose(true);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);
        ui.tool.move.obj.SetActive(true);
    }

    public void CatNiboshi()
    {
        // Works only while the niboshi is selected. It locks input for the cat sequence.
        if ((item.item_state.Contains("item_niboshi_u")))
        {
            ItemUse("item_niboshi");
            AudioController.Play("eat1");
            EventMode(true);
            ui.tool.action.obj.SetActive(false);
            StartCoroutine(CatOut());
        }
    }

    /// <summary>
    /// The cat eats, the tweens run, the niboshi collider turns off, and the cat leaves the
    /// kotatsu. After that the remote spot appears and input is restored, about 3.6 seconds in all.
    /// </summary>
    IEnumerator CatOut()
    {

        st02up.cateatniboshi.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        st02tween.Catinkotatu.PlayForward();
        st02tween.niboteen.PlayForward();
        yield return new WaitForSeconds(0.3f);
        st02col.kotatu_niboshi_col.enabled = false;
        yield return new WaitForSeconds(0.3f);
        st02up.outcat.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        st02up.kotatuinneko.SetActive(false);
        st02.nekosama.SetActive(false);
        st02tween.kotatuoutneko.PlayReverse();
        yield return new WaitForSeconds(1.0f);
        st02up.nekosonoatoni.SetActive(true);


        EventMode(false);
        ui.tool.action.obj.SetActive(true);
    }

    /// <summary>
    /// Grants the remote and sets getremocon, so later back presses hide kotatuafter.
    /// </summary>
    public void Nekosonoatoni()
    {

        ItemGet("item_Remocon_01", false, true);
        UpscreenShow("item_Remocon_01", "upscreen", false);
        TextShow("アイテムゲット時St02", 12, true);
        st02up.nekosonoatoni.SetActive(false);
        getremocon = true;
    }
    public void EngawaEnd()
    {
        // With the zori selected, stagecnt becomes 1 so the next back press starts the stage
        // clear. Without them, the hint shows only before that point.
        if ((item.item_state.Contains("item_Zouri_u") == true))
        {
            tako_limiter = true;
            ItemUse("item_Zouri");
            st02up.zoriset.SetActive(true);
            stagecnt += 1;
            TextShow("ステージ02セリフ", 12, true);
        }
        else
        {
            if (stagecnt == 0)
            {
                TextShow("ステージ02セリフ", 14, true);
            }
        }

    }

    /// <summary>
    /// Stops the music with a 1 second fade, waits, then restores the action UI before
    /// GameManager's StageClear.
    /// </summary>
    IEnumerator Clear_two()
    {
        yield return new WaitForSeconds(1.0f);
        AudioController.StopMusic(1.0f);
        yield return new WaitForSeconds(0.5f);
        ui.tool.action.obj.SetActive(true);
        StartCoroutine(StageClear());
    }

    public void RemoconFrontTap()
    {
        // Every remote tap is ignored once the battery is in.
        if (remoconset == false)
        {
            // Flags the flipped remote so BackBtnAction can put it face-up again.
            remoconreset = true;
            st02up.remocon_front.SetActive(false);
            st02up.remocon_back.SetActive(true);
        }
    }

    public void RemoconCoverTap()
    {
        if (remoconset == false)
        {
            AudioController.Play("cover-open");
            st02up.remocon_cover.SetActive(false);

        }
    }
    public void RemoconSetCell()
    {
        if (remoconset == false)
        {
            // This check uses the plain item name, without the _u suffix that the other checks in
            // this file use.
            if (item.item_state.Contains("item_Cell"))
            {
                ItemUse("item_Cell");
                st02up.remocon_cell.SetActive(true);
                remoconset = true;
                EventMode(true);
                ui.tool.action.obj.SetActive(false);
                // Input stays locked for 1 second while the battery shows. SetmadenoMa then closes
                // the close-up and turns the remote face-up.
                StartCoroutine(SetmadenoMa());
            }
        }

    }
    IEnumerator SetmadenoMa()
    {
        yield return new WaitForSeconds(1.0f);
        EventMode(false);
        ui.tool.action.obj.SetActive(true);
        UpscreenClose(true);
        st02up.remocon_back.SetActive(false);
        st02up.remocon_front.SetActive(true);
    }

    public void Televisionwoon()
    {
        // Needs both the remote selected and a battery already inserted. Otherwise a common line
        // is shown.
        if ((item.item_state.Contains("item_Remocon_01_u") && remoconset == true))
        {
            AudioController.Play("tv_on");
            st02.televion.SetActive(true);
            st02up.televisionon.SetActive(true);
            ItemUse("item_Remocon_01");
            st02up.remoconafter.SetActive(true);
            TextShow("ステージ02セリフ", 10, true);
        }
        else
        {
            OnCommonSerif(20);
        }
    }

    public void RemoconTalk()
    {

        TextShow("ステージ02セリフ", 8, true);
    }

    /// <summary>
    /// Runs from BackBtnAction after either item is picked up. It cuts only when both flags are
    /// set, then clears them so it runs once.
    /// </summary>
    public void KnifeAndKamabokoChecker()
    {
        if (houtyouflg && kamabokoflg)
        {
            AudioController.Play("knife-cut");
            ItemUse("item_Kamaboko_01");
            ItemUse("item_Knife");
            ItemGet("item_Kamaboko_02", false, true);
            UpscreenClose(true);
            UpscreenShow("item_Kamaboko_02", "upscreen", false);
            TextShow("アイテムゲット時St02", 6, true);
            houtyouflg = false;
            kamabokoflg = false;
        }
    }
}
