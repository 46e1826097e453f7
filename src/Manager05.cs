/*
 * Drives stage 05 on top of GameManager, with inspector-set object groups holding the scene
 * pieces. Tap handlers pick up items, check which item entry is in item_state, and toggle objects.
 * Some of them only set flags or advance counters, and BackBtnAction acts on those later. So a
 * wrong code or a finished input takes effect on the next back press. Two counters order the
 * progress. stagecnt unlocks the bear drawer. stagecnt01 unlocks the big shelf first and later
 * starts the clearing sequence once the snow has been shovelled. The timed scenes run as
 * coroutines that put the game into event mode and hide the action tool until they end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Manager05 : GameManager {

    [Header("St05変数")]
    [SerializeField] private St05Obj st05;
    [SerializeField] private St05UpObj st05up;
    [SerializeField] private St05ColObj st05col;

    /// <summary>
    /// Counts shovel strokes, from 1 to 3. IchioTWeen uses it to pick which snow layer to show.
    /// </summary>
    private int yukikakint = 0;
    /// <summary>
    /// Reaches 1 in KumaInputClear. The next back press moves it to 2 and unlocks the bear drawer.
    /// </summary>
    private int stagecnt = 0;
    /// <summary>
    /// Goes 0 to 1 in MoonMonookiInputClear, then 2 on the next back press, which unlocks the big
    /// shelf. Yukikaki moves it to 3, and the next back press moves it to 4 and starts Clear_five.
    /// </summary>
    private int stagecnt01 = 0;
    private bool bigshelfinputclear = false;
    private bool kumainputclear = false;
    private bool kumattana = false;
    private bool sugorokureset = false;
    private bool inputmonooki = false;
    private bool sugorokuitemureset = false;
    private bool bigttana = false;

    public Animator animator;
    public Animator animator2;

    protected override IEnumerator Start() {
        // The base Start coroutine finishes before the stage turns on its tools and starts its
        // music.
        yield return StartCoroutine(base.Start());

        ui.tool.action.obj.SetActive(true);
        ui.tool.move.obj.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        AudioController.PlayMusic("NewYear");
    }

    protected override void StageUpdate() {
        
    }
    
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null) {
        base.Gimmic(obj3d, obj2d);
        // 何か進行処理は下

        string str3D = string.Empty;
        string str2D = string.Empty;
        if (obj3d != null) {
            str3D = obj3d.name;
            Debug.Log("======= " + str3D);
        }
        if (obj2d != null) {
            str2D = obj2d.name;
            // Table close-ups open only while no up screen is already showing.
            if (!up_screen.isUp) {
                if (str2D == "scr02_tablea_col") {
                    OnUpCommon("Up_Scr02_Table_A");
                } else if (str2D == "scr02_tableb_col") {
                    OnUpCommon("Up_Scr02_Table_B");
                }
            }
        }
    }

    public override void LocationEvent(int screen_num) {
        base.LocationEvent(screen_num);
    }

    public override void TapBtnAction(string text_gimmic = "") {
        base.TapBtnAction(text_gimmic);
    }

    public override void BackBtnAction() {
        base.BackBtnAction();
        // 何か処理は下

        if (sugorokuitemureset) {
            sugorokuitemureset = false;
            st05up.sugorokusetumei02.SetActive(false);
        }

        //ステージ2戻る時do---------------

        if (kumattana) {
            kumattana = false;
            UpscreenShow("UP_Scr07_small_shelf_input", "upscreen");
        }

        //-----------------------------

        //ステージ3戻る時do---------------

        if (bigttana) {
            bigttana = false;
            UpscreenShow("UP_Scr07BigShelf_input", "upscreen");
        }

        // Set when the board game was opened in SugorokuHimoCut. Backing out closes it again.
        if (sugorokureset) {
            sugorokureset = false;
            st05up.sugoroku_open.SetActive(false);
        }

        //-----------------------------

        //クマのタンス進行do------------

        if (stagecnt == 1) {
            stagecnt++;
            kumainputclear = true;
        }
        
        //-----------------------------

        //おおきい棚進行do------------

        if (stagecnt01 == 1) {
            // Moves the counter from 1 to 2 so this branch runs once. It then unlocks the lower
            // drawer and swaps the input view for the big shelf view.
            stagecnt01++;
            bigshelfinputclear = true;
            UpscreenClose(true);
            UpscreenShow("UP_Scr07_BigShelf");
        } else if (stagecnt01 == 3) {
            stagecnt01++;
            ui.tool.action.obj.SetActive(false);
            EventMode(true);
            StartCoroutine(Clear_five());     
        }

        //--------------------------
    }

    //ステージ1do---------------

    public void GetScissors(){
        st05.kumahasami.SetActive(false);
        st05up.kumabasami.SetActive(false);
        ItemGet("item_Scissors",false ,true);
        UpscreenShow("item_Scissors");
        TextShow("アイテムゲット時St05", 8);
    }
    //----------------------------

    //ステージ2do--------------------

    public void Scr05KumaDrawer(){
        // Before the input is solved, the drawer opens its code input. After that, each tap opens
        // or closes the drawer.
        if(kumainputclear){
            st05up.kumashelf.SetActive(!st05up.kumashelf.activeSelf);
            AudioController.Play("drawer");
        }else{
            // UP_Scr07_small_shelf_input is the same view that BackBtnAction reopens after a wrong
            // code.
            OnUpCommon("UP_Scr07_small_shelf_input");
        }
    }
    
    public void KumaInputClear(){
        stagecnt++;
        OnCommonSerif(6);
    }

    public void KumaInputNg(){
        // BackBtnAction reads and clears this flag to reopen the small shelf input after the
        // message.
        kumattana = true;
        TextShow("ステージ05セリフ", 2);
    }

    public void BigInputNg() {
        bigttana = true;
        TextShow("ステージ05セリフ", 2);
    }

    public void GetFude() {
        st05up.fude.SetActive(false);
        ItemGet("item_WriteBrush_01", false, true);
        UpscreenShow("item_WriteBrush_01", "item_WriteBrush_01");
        TextShow("アイテムゲット時St05", 0);
    }
    //----------------------------

    //ステージ3do--------------------

    public void BigShelfTopDrawer(){
        // Toggles on each tap. It has no lock.
        st05up.bigshelf.SetActive(!st05up.bigshelf.activeSelf);
        AudioController.Play("shelf1");
    }

    public void GetBokujyu() {
        st05up.bokujyu.SetActive(false);
        ItemGet("item_Bokujuu", false, true);
        UpscreenShow("item_Bokujuu");
        TextShow("アイテムゲット時St05", 2);
    }

    public void MoonMonookiInputClear() {
        // Back presses act only on the value 1 produced here, and that value unlocks the big shelf
        // on the next back press.
        stagecnt01++;
        OnCommonSerif(6);
    }

    public void BigShelfUnderDrawer() {
        // Before bigshelfinputclear is set, the lower drawer leads to its code input. After that,
        // it toggles open and closed.
        if(bigshelfinputclear){
            st05up.underbigshelf.SetActive(!st05up.underbigshelf.activeSelf);
            AudioController.Play("drawer");
        }else{
            OnUpCommon("UP_Scr07BigShelf_input");
        }
    }

    public void GetScoppu() {
        st05up.sucop.SetActive(false);
        ItemGet("item_SnowScop", false, true);
        UpscreenShow("item_SnowScop");
        TextShow("アイテムゲット時St05", 6);
    }
    //--------------------------
    //ステージ4do----------------
    
    public void SugorokuHimoCut() {
        // With the scissors entry ending in _u in item_state, a tap cuts the cord and uses up the
        // scissors. Once the cord is gone, later taps open the board game and flag it to close on
        // back.
        if (item.item_state.Contains("item_Scissors_u")) {
            AudioController.Play("scissors");
            ItemUse("item_Scissors");
            st05up.sugoroku_himo.SetActive(false);
        } else if (!st05up.sugoroku_himo.activeSelf) {
            sugorokureset = true;
            st05up.sugoroku_open.SetActive(true);
        }
    }

    public void GetSetumeisyo() {
        st05up.sugoroku_setumeisyo.SetActive(false);
        ItemGet("item_Instructions",false ,true);
        UpscreenShow("item_Instructions");
        TextShow("アイテムゲット時St05", 10);
    }

    /// <summary>
    /// The flag is set on every tap, so the next back press always hides the page, whichever way
    /// this tap toggled it.
    /// </summary>
    public void SugorokuSetumeiPC() {
        sugorokuitemureset = true;
        if(!st05up.sugorokusetumei02.activeSelf){
            AudioController.Play("paper1");
            st05up.sugorokusetumei02.SetActive(true);
        }else{
            AudioController.Play("paper1");
            st05up.sugorokusetumei02.SetActive(false);
        }
    }

    public void PutInSumi() {
        // The ink is checked first. Once the hearth ink is showing, a tap with the first brush
        // swaps it for the second brush.
        if (item.item_state.Contains("item_Bokujuu_u")) {
            AudioController.Play("noise");
            st05up.irorisumi.SetActive(true);
            ItemUse("item_Bokujuu");
        } else if (st05up.irorisumi.activeSelf && item.item_state.Contains("item_WriteBrush_01_u")) {
            ItemUse("item_WriteBrush_01");
            ItemGet("item_WriteBrush_02", false, true);
            UpscreenShow("item_WriteBrush_02");
            TextShow("アイテムゲット時St05", 4);
        }
    }
    //----------------------------
    //ステージ5do------------------
    
    public void SyodoStart() {
        // Only the second brush opens the word choice and disables its collider. The first brush
        // gets a hint line, and other items get nothing.
        if (item.item_state.Contains("item_WriteBrush_02_u")) {
            st05up.syuji_select_frame.SetActive(true);
            st05col.syuji_col.SetActive(false);
        } else if (item.item_state.Contains("item_WriteBrush_01_u")) {
            TextShow("ステージ05セリフ", 10);
        }
    }

    /// <summary>
    /// num chooses the word: 1, 2 or 3. The brush is used up before the scene starts, so the choice
    /// can be made only once.
    /// </summary>
    public void SujiSelect(int num) {
        ItemUse("item_WriteBrush_02");
        EventMode(true);
        ui.tool.action.obj.SetActive(false);
        st05up.syuji_select_frame.SetActive(false);
        st05up.fude_stroke.SetActive(true);
        animator.SetBool("kiseki",true);
        st05up.syuji_select_frame.SetActive(false);
        StartCoroutine(SelectWordsAddView(num));
    }
    /// <summary>
    /// Timed scene of about 6.5 s. The chosen word appears at 2 s, the walk starts at 2.5 s and the
    /// cry plays at 3 s. The footprints appear at 5 s, and control returns at 6.5 s. A num outside
    /// 1 to 3 shows no word or prints, but the timing still runs.
    /// </summary>
    IEnumerator SelectWordsAddView(int num) {
        yield return new WaitForSeconds(2f);
        switch (num) {
            case 1:
                st05up.zenshin.SetActive(true);
                st05.zenshin_obj.SetActive(true);
                break;
            case 2:
                st05up.jyounetu.SetActive(true);
                st05.jyounetu_obj.SetActive(true);
                break;
            case 3:
                st05up.kibou.SetActive(true);
                st05.kibou_obj.SetActive(true);
                break;
        }
        
        yield return new WaitForSeconds(0.5f);
        animator2.SetBool("walk",true);

        yield return new WaitForSeconds(0.5f);
        AudioController.Play("cat-cry1");
        yield return new WaitForSeconds(2f);
        switch (num) {
            case 1:
                st05up.zenshin_ashiato.SetActive(true);
                break;
            case 2:
                st05up.jyounetu_ashiato.SetActive(true);
                break;
            case 3:
                st05up.kibou_ashiato.SetActive(true);
                break;
        }

        yield return new WaitForSeconds(1.5f);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);
        OnStageSerif(4);
    }

    public void SyodoAnimSound() {
        AudioController.Play("kakizome");
    }

    //----------------------------
    //ステージ6do------------------

    public void Yukikaki() {
        // Each stroke needs the shovel entry ending in _u. The first layer that is not yet showing
        // decides the stroke, and the third stroke also uses up the shovel.
        if(item.item_state.Contains("item_SnowScop_u")) {
            if(!st05up.sekisetu01.activeSelf) {
                AudioController.Play("snowshovel");
                ui.tool.action.obj.SetActive(false);
                EventMode(true);
                yukikakint++;
                StartCoroutine(IchioTWeen(yukikakint));
            } else if(!st05up.sekisetu02.activeSelf) {
                AudioController.Play("snowshovel");
                ui.tool.action.obj.SetActive(false);
                EventMode(true);
                yukikakint++;
                StartCoroutine(IchioTWeen(yukikakint));
            } else if(!st05up.sekisetunone.activeSelf) {
                AudioController.Play("snowshovel");
                ui.tool.action.obj.SetActive(false);
                EventMode(true);
                yukikakint++;
                ItemUse("item_SnowScop");
                StartCoroutine(IchioTWeen(yukikakint));
            }
        } else{
            OnStageSerif(6);
        }

        // The third layer appears only after the 0.5 s delay in IchioTWeen. So this cannot pass in
        // the same call as the third stroke. It passes on a later call once all three layers are
        // showing and the door is still closed.
        if(!st05up.dooropen.activeSelf && st05up.sekisetunone.activeSelf && yukikakint == 3) {
            st05col.laststabe_col.SetActive(false);
            // Moves stagecnt01 from 2 to 3. BackBtnAction then starts the clear on the next back
            // press.
            stagecnt01++;
            OnStageSerif(8);
        }
    }

    /// <summary>
    /// num is the stroke count, so strokes 1, 2 and 3 reveal sekisetu01, sekisetu02 and
    /// sekisetunone in turn. Input is given back 1 s after the layer appears.
    /// </summary>
    IEnumerator IchioTWeen(int num) {
        yield return new WaitForSeconds(0.5f);
        switch(num) {
            case 1:
                st05up.sekisetu01.SetActive(true);
            break;

            case 2:
                st05up.sekisetu02.SetActive(true);
            break;

            case 3:
                st05up.sekisetunone.SetActive(true);
            break;
        }
        
        yield return new WaitForSeconds(1f);
        ui.tool.action.obj.SetActive(true);
        EventMode(false);
    }

    /// <summary>
    /// Opens the door 1 s after the back press. It fades the music over 1 s at 2.5 s, then hands
    /// over to the base StageClear coroutine.
    /// </summary>
    IEnumerator Clear_five(){
        yield return new WaitForSeconds(1f);

        st05up.dooropen.SetActive(true);
        AudioController.Play("door_open");
        yield return new WaitForSeconds(1.5f);
        AudioController.StopMusic(1f);
        ui.tool.action.obj.SetActive(true);
        StartCoroutine(StageClear());
    }
    //----------------------------
    //--------------------------------------

    [System.Serializable] public class St05Obj {
        public GameObject kumahasami;
        public GameObject zenshin_obj;
        public GameObject kibou_obj;
        public GameObject jyounetu_obj; 
    }

    [System.Serializable] public class St05UpObj {
        public GameObject bigshelf;
        public GameObject bokujyu;
        public GameObject underbigshelf;
        public GameObject sucop;
        public GameObject kumashelf;
        public GameObject fude;
        public GameObject kumabasami;
        public GameObject sugoroku_himo;
        public GameObject sugoroku_open;
        public GameObject sugoroku_setumeisyo;
        public GameObject sugorokusetumei02;
        public GameObject irorisumi;
        public GameObject zenshin;
        public GameObject zenshin_ashiato;
        public GameObject kibou;
        public GameObject kibou_ashiato;
        public GameObject jyounetu;
        public GameObject jyounetu_ashiato;
        public GameObject syuji_select_frame;
        public GameObject fude_stroke;
        public GameObject sekisetu01;
        public GameObject sekisetu02;
        public GameObject sekisetunone;
        public GameObject dooropen;
    }

    [System.Serializable] public class St05ColObj {
        public GameObject bigshelf_sub_col;
        public GameObject underbigshelf_sub_col;
        public GameObject syuji_col;
        public GameObject laststabe_col;
    }

    [System.Serializable] public class St05TweenObj {

    }
}
