/*
 * Runs one stage on top of GameManager by showing, hiding and playing inspector-wired scene
 * objects, up-screen images, colliders, tweens and animators. These respond to the swipe and
 * back-button overrides and to public methods that scene objects call. Progress lives in private
 * counters and flags. stagecnt in particular is made odd by an action method (GetGoldenHanmer,
 * SucuruchAction, DomaDoorInputClear), and the next BackBtnAction turns it even and starts that
 * step's sequence: golden mallets at 1, phone alert at 3, door and StageClear at 5. Many
 * multi-step effects are coroutines that call EventMode(true), hide the tools, wait fixed times,
 * then restore the tools and call EventMode(false). Item checks look for names ending in "_u" in
 * item.item_state before calling ItemUse, and several flags set here are acted on only by the next
 * back press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uGUIAssist;

/// <summary>
/// ステージ07の管理用クラスです。
/// </summary>
public class Manager07 : GameManager
{
	#region ステージ7で使用する変数
	/// <summary>
	/// ステージ7で使用するオブジェクト用の変数
	/// </summary>
	[Serializable]
	public class St07Obj
	{
		/// <summary>
		/// Hidden by DreamReset together with the three Dream_objs_Master roots when the dream
		/// ends.
		/// </summary>
		public GameObject dream_smoke;                  //夢導入時のスモーク
		public GameObject scr00sumaho;                  //背景のスマホ
		public GameObject scr00sugoroku;                //背景の盤
		public GameObject scr00coin_on;                 //コインタップへの道開通
		public GameObject scr00sucuruch_on;             //スクラッチタップへの道開通
		public GameObject scr00genkankey_on;            //玄関の鍵タップへの道開通
		/// <summary>
		/// Turned on by SumartPhoneLight or SumahomoveLight when the phone alert starts at stagecnt
		/// 3.
		/// </summary>
		public GameObject scr00sumaholight;             //0で光ってるスマホ
		public GameObject Scr00Dream_objs_Master;       //背景生成
		public GameObject scr00fusumaclose;             //襖閉まってる状態
		public GameObject scr00goldenkoduti;            //金の小槌
		public GameObject scr00kotatuonnasu;            //こたつの上のなす

		//GK操作時に出現する縦に並んだ小槌
		public GameObject scr00gk001;
		/// <summary>
		/// Revealed by RotationSub case 1 after the first coin; NonStopKduti then swings it without
		/// a tap.
		/// </summary>
		public GameObject scr00gk002;
		/// <summary>
		/// Revealed after the second coin and hidden again once its own swing finishes.
		/// </summary>
		public GameObject scr00gk003;
		//GK操作時に生成される縦に並んだコイン
		public GameObject AddGoldCoin001;
		public GameObject AddGoldCoin002;
		public GameObject AddGoldCoin003;
		public GameObject Scr04Dream_objs_Master;       //背景生成04
		public GameObject scr05rope_obj;                //背景の紐
		public GameObject Scr05Dream_objs_Master;       //背景生成05
		public GameObject scr05kadomatuhimo;            //門松の紐
		/// <summary>
		/// Activated by Clear_seven together with the up-screen open-door image.
		/// </summary>
		public GameObject scr03domaopendoor;			//クリア条件達成後のドマドア
		/// <summary>
		/// OutNiwafromRouka reads its activeSelf to decide whether the crow arrival still has to
		/// play.
		/// </summary>
		public GameObject scr02karasustand;             //登場後のカラス
	}

	/// <summary>
	/// ステージ7で使用するアップスクリーン用の変数
	/// </summary>
	[Serializable]
	public class St07UpObj
	{
		public GameObject scr00mikan;           //みかん
		public GameObject scr00rimokon;         //リモコン
		public GameObject scr00sukurachi;       //初期スクラッチ画像
		public GameObject scr00coin;            //初期コイン画像
		public GameObject scr00key;             //鍵初期画像
		public GameObject firstview;            //ステージ1付近の中景色
		public GameObject fourthview;           //ステージ1付近に中景色
		public GameObject sma_goodobj;          //光ってるスマホ
		/// <summary>
		/// For the rubbed slot i (1 to 3), SucuruchAction switches on both the small image and the
		/// matching scr00kosuru image.
		/// </summary>
		public GameObject scr00kosuru_small_01; //磨り始める前
		public GameObject scr00kosuru_small_02; //磨り始める前
		public GameObject scr00kosuru_small_03; //磨り始める前
		public GameObject scr00kosuru_01;       //磨り始めた後
		public GameObject scr00kosuru_02;       //磨り始めた後
		public GameObject scr00kosuru_03;       //磨り始めた後		
		public GameObject scr00sumahotuuchi;    //閉じてるスマホ
		public GameObject scr00nasu01;          //なす操作前1
		public GameObject scr00nasu02;          //なす操作前2
		public GameObject scr00nasu03;          //なす操作前3
		/// <summary>
		/// Faded in by NasuAnimController when the matching eggplant is tapped, and hidden again by
		/// the eggplant reset in BackBtnAction.
		/// </summary>
		public GameObject scr00damynasu01;      //コイン画像の上の邪魔なす1
		public GameObject scr00damynasu02;      //コイン画像の上の邪魔なす2
		public GameObject scr00damynasu03;      //コイン画像の上の邪魔なす3
		public GameObject scr00takoito;			//コイン画像の上の自由になったタコ糸
		public GameObject scr00fusumaopen;      //襖空いた状態
		public GameObject scr00utidenokoduti;   //夢の世界の打ち出の小槌
		public GameObject scr00takarabune;      //襖空いた先にgetできるアイテム
		public GameObject scr00goldenhanmer;    //GK操作後の金槌透明化
		public GameObject scr00Dream_obj_kotatu;//こたつ
		public GameObject scr05rope;            //ろーぷ画像
		public GameObject scr05hook;            //なんかのフック
		public GameObject scr05hookandrope;     //ろーぷ&フック
		public GameObject scr05Dream_obj_Bell;  //鐘
		public GameObject scr05Kane_D;          //キツネを返す鐘
		public GameObject scr05_kanetukibou;    //キツネが乗ってく手前の鐘釣り棒
		public GameObject kitune_smile;			//きつねが笑顔の画像
		public GameObject kitune_default;       //きつねが見つめてきてる画像
		public GameObject fukubukuro01;			//きつねふくろオブジェ1
		public GameObject fukubukuro02;         //きつねふくろオブジェ2
		public GameObject fukubukuro03;         //きつねふくろオブジェ3
		public GameObject takatako01;           //たかたこ1
		public GameObject takatako02;			//たかたこ2
		public GameObject takatako03;           //たかたこ3
		/// <summary>
		/// GetTakaTako hides this parent, which removes every remaining bag and kite image at once.
		/// </summary>
		public GameObject fukuromaster;         //きつね袋群まとめる用
		public GameObject kurou_face;           //カラスの顔
		public GameObject kiradrop;             //カラスのキラキラ
		public GameObject extentionmarkcrow;    //まんが風びっくりマーク
		public GameObject scr03domadoorlockopen;//どまの扉の鍵開けた時
		public GameObject scr03domadoorlockopen_sub;//どまの扉の鍵開けた時つまみ用
		public GameObject scr03domadooropen;	//どまの扉が開いた画像
	}
	/// <summary>
	/// ステージ7で使用するスクリプトのあるコライダー用の変数
	/// </summary>
	[Serializable]
	public class St07ColObj
	{
		public Collider scr00takoito_col;            //なす操作を行い獲得できるタコ糸
		/// <summary>
		/// Disabled by TakarabuneIn once the ship is placed, so the spot cannot accept it a second
		/// time.
		/// </summary>
		public Collider scr00takarabunezoom;         //宝船を置く場所
		/// <summary>
		/// Enabled before the mallet sequence and disabled at its end, either in RotationSub case 3
		/// or by BackBtnAction when brockerscreen is set.
		/// </summary>
		public Collider scr00Blocker_col;            //演出中のタップを防ぐブロッカー
		public Collider scr00fujiwindow_up_col;      //背景にあるドマ中心視点まで登るはしごトップビュー
		public Collider scr05kadomatu01_col;         //背景にある左の門松
		public Collider scr05kadomatu02_col;         //背景にある中の門松
		public Collider scr05kadomatu03_col;         //背景にある右の門松
		public Collider scr05getrope_col;            //門松操作後出現する紐獲得可能
		public Collider scr05kadomatu_up_col;        //門松中心視点まで降りてくる登場はしご
		public Collider fukubukuro01_col;            //きつね福袋1のクラス
		public Collider fukubukuro02_col;            //きつね福袋2のクラス
		public Collider fukubukuro03_col;            //きつね福袋3のクラス
		/// <summary>
		/// Disabled in KituneTapAction once the leaf has been handed over.
		/// </summary>
		public Collider kitune_col;					 //鐘守りがそばにいて上に進む為のきつねクラス
		public Collider scr04crow_up_col;            //カラス登場のはしご
		public Collider scr03domadoor_col;           //ドマの扉クラス
		public Collider scr00sumahosuku_col;		 //スマホすくりぃんタップ可能化クラス
		/// <summary>
		/// Disabled while the fox reacts to the leaf and enabled again by GetTakaTako.
		/// </summary>
		public Collider jizousanno_col;              //お地蔵さんのクラス
		public Collider sumahogoodok_col;            //スタート警告タップタップ可能化クラス
		/// <summary>
		/// Enabled by DreamReset, so the pole responds only in the restored room.
		/// </summary>
		public Collider scr05kanetukibo_col;         //鐘釣り棒のクラス
	}

	/// <summary>
	/// ステージ7で使用するトゥイーン用の変数
	/// </summary>
	[Serializable]
	public class St07TweenObj
	{
		public TweenAlpha scr00nasu01alpha;             //各テーブルにあるなす01
		public TweenAlpha scr00nasu02alpha;             //各テーブルにあるなす02
		public TweenAlpha scr00nasu03alpha;             //各テーブルにあるなす03
		public TweenAlpha scr00nasu01damyalpha;         //各テーブルにあるなす邪魔01
		public TweenAlpha scr00nasu02damyalpha;         //各テーブルにあるなす邪魔02
		public TweenAlpha scr00nasu03damyalpha;         //各テーブルにあるなす邪魔03
		public TweenAlpha scr04kitunedefault;           //きつねストップモーション
		public TweenAlpha scr00fusumaopen;              //襖オープンモーション
		/// <summary>
		/// Played forward to white out the screen before DreamReset swaps the scenery, and in
		/// reverse afterwards to reveal the restored scene.
		/// </summary>
		public TweenAlpha scr00blokerwhiteout;          //真っ白くなるブロッカー
		public TweenAlpha scr00golden001;               //光出るゴールデン小槌001
		public TweenAlpha scr00golden002;               //光出るゴールデン小槌002
		public TweenAlpha scr00golden003;               //光出るゴールデン小槌003
		public TweenPosition scr04crowdrop;             //クロウおろし時のタイマー
		/// <summary>
		/// Shared by all three mallets; it is played forward for each coin and rewound before the
		/// next drop.
		/// </summary>
		public TweenPosition scr00goldenconindrop;      //GK使用時のコイン落下モーション
		public TweenRotation scr00Gfurifuri001;         //金槌振り通常時表示
		public TweenRotation scr00Gfurifuri002;         //金槌振り通常時表示
		public TweenRotation scr00Gfurifuri003;         //金槌振り通常時表示
	}
	/// <summary>
	/// St07Objの情報クラスです。
	/// </summary>
	[SerializeField, Header("St07変数")] private St07Obj st07;

	/// <summary>
	/// St07Upの情報クラスです。
	/// </summary>
	[SerializeField]private St07UpObj st07up;

	/// <summary>
	/// St07Collの情報クラスです。
	/// </summary>
	[SerializeField]private St07ColObj st07col;

	/// <summary>
	/// St07TweenObjの情報クラスです。
	/// </summary>
	[SerializeField]private St07TweenObj st07tween;
	#endregion
	#region プライベートブール変数


	/// <summary>
	/// ステージ7で使用するカウント用の変数
	/// </summary>
	/// 
	private int nasucount;     //なすタップごとに加算。上限3
	/// <summary>
	/// Becomes 1 in GetTakoito. The next BackBtnAction sees 1, moves it to 2 and sets takoitoget,
	/// so the string counts as owned only after its popup is dismissed.
	/// </summary>
	private int takoitofirst;  //タコ糸獲得後カウント
	/// <summary>
	/// Steps 0→1→2 for the mallets, 2→3→4 for the phone glow and 4→5→6 for the door and clear. Each
	/// odd value is consumed by exactly one BackBtnAction branch.
	/// </summary>
	private int stagecnt;  	//ステージクリアまでのカウントを行う用

	/// <summary>
	/// Screen index saved when the phone alert starts; SumahomoveLightEnd builds a name from it,
	/// e.g. 3 gives "Screen_03".
	/// </summary>
	private int remanberscreen; //もう一度サポートを確認するときメインに戻る用
	/// <summary>
	/// Incremented each time BackBtnAction closes a phone message; SumahoCommonselect opens the
	/// phone view only when it is exactly 1.
	/// </summary>
	private int checkmessegeint; //マニュアル確認時スマホ操作に切り替える用

	private int nasuinteger;  //スマちゃん正解時のint入力用
	/// <summary>
	/// ステージ7で使用するフラグ用の変数
	/// </summary>
	/// 
	private bool takoitoget;      //タコ糸はもう獲得済み？
	private bool kadomatuclear;   //門松クリア？
	/// <summary>
	/// Makes the ginkgo leaf a one-time reward; later rings only play the bell animation for the
	/// same 6.5 seconds.
	/// </summary>
	private bool ichoreafget;	  //鐘を鳴らしてイチョウの葉獲得後
	/// <summary>
	/// Set when kite and string are combined, so that the next BackBtnAction closes the result
	/// popup.
	/// </summary>
	private bool addgettakoresult;//高たこ結合無事終了時はフラグ下げ処理
	/// <summary>
	/// Set by the first successful SucuruchAction; it blocks further rubbing and unlocks
	/// SmahoTapAction.
	/// </summary>
	private bool kosurimashita;   //すくりぃんを五円で擦った後
	/// <summary>
	/// Set at the end of SmahoAutostart; DomaDoorCoVer accepts the key only when this is true.
	/// </summary>
	private bool sumahogoodobj;   //スマホ 形見タップ後の近くタップ後
	/// <summary>
	/// Set the first time LocationEvent reports screen 4 and never cleared here, so the move tool
	/// is hidden only on that first arrival.
	/// </summary>
	private bool saisyoniniwa;    //メイン後をタップした時にけつねが登場できるか
	private bool getdomakeyd;     //どまの扉の鍵を取った時
	/// <summary>
	/// True from SmahoAutostart until the next BackBtnAction. While it is true, SumahoCommonselect
	/// opens nothing unless checkmessegeint is 1.
	/// </summary>
	private bool checkmessege;    //中身確認が終わってる時
	private bool sumahosukurachi; //せーふ警告以外のすくりぃんが終わっている時（これやったら二度と戻れない所以フラグ立つ）
	/// <summary>
	/// Set once the finished kite is used, so later CrowAtackChaance calls without the kite stay
	/// silent instead of repeating the hint.
	/// </summary>
	private bool crowatackbooo;	  //高たこにからす使えない用
	/// <summary>
	/// Set by DreamReset; the DontGo methods allow moving to screens 2, 7 and 6 only after this.
	/// </summary>
	private bool dreamendflg;	  //夢から戻った時
	/// <summary>
	/// Set by DomaDoorInputNg so that the next BackBtnAction reopens the door zoom upscreen.
	/// </summary>
	private bool domangbool;	  //どまの扉3㌻無視用
	/// <summary>
	/// Set during the automatic mallet chain; BackBtnAction clears it and disables the blocker
	/// collider.
	/// </summary>
	private bool brockerscreen;     //5円打ってる間画面タップ不可に
	#endregion
	#region アニメーターオブジェ取得用
	/// <summary>
	/// Driven through the bool "drop" in DropRope.
	/// </summary>
	public Animator anim;   //門松操作前後のアニメ
	/// <summary>
	/// Its "ringing" bool is set true on each ring and false when RingingController ends.
	/// </summary>
	public Animator anim2;  //鐘タップ後のアニメ
	/// <summary>
	/// "fluffy" is set only on the first ring, before the leaf is given.
	/// </summary>
	public Animator anim3;  //きつね登場アニメ
	/// <summary>
	/// "fluffy" is set true in KituneAnim and false in GetTakaTako.
	/// </summary>
	public Animator anim4;  //福袋出てきてからの挙動アニメ
	/// <summary>
	/// "atack" is set true in KaiteAnimController and cleared only when the ship popup is the
	/// current upscreen.
	/// </summary>
	public Animator anim5;	//カラス飛んでからの挙動
	/// <summary>
	/// Driven through the bool "karascoming" in KarasuComing.
	/// </summary>
	public Animator anim6;	//カラス操作OKからの挙動
	#endregion

	
	/// <summary>
	/// Waits for GameManager's Start coroutine so the base setup is finished before ui is touched.
	/// It then enables both tools and switches to the dream music track.
	/// </summary>
	protected override IEnumerator Start()
	{
		//親クラスのスタートメソッドを先に呼ぶ
		yield return StartCoroutine(base.Start());

		//アクション,移動操作は出来る状態で開始
		ui.tool.action.obj.SetActive(true);
		ui.tool.move.obj.SetActive(true);

		//スタート呼び出しが早過ぎて、ステジ03環境音切り替わらなかったからven_洋室指定できるように
		yield return new WaitForSeconds(0.01f);

		AudioController.PlayMusic("NewYear_InDream");
	}

	/// <summary>
	/// An empty body, so this stage adds no per-frame work.
	/// </summary>
	protected override void StageUpdate()
	{
	}

	/// <summary>
	/// ギミック処理のコールバック先です。
	/// </summary>
	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		base.Gimmic(obj3d, obj2d);

		//值をわかりやすく
		string txt3d = string.Empty;
		string txt2d = string.Empty;

		//引数の値が有効だったら、objの名前を取得する
		if (obj3d != null)
		{
			// A null argument leaves its name as an empty string instead of dereferencing null.
			txt3d = obj3d.name;
		}
		if (obj2d != null)
		{
			txt2d = obj2d.name;
		}
	}

	/// <summary>
	/// 移動操作(スワイプ)のコールバック先です。
	/// </summary>
	public override void LocationEvent(int screen_num)
	{
		//現在地から分岐
		base.LocationEvent(screen_num);

		//最初メインを経由したらネコチャン登場可能、二度と消せないのでこれ
		if(!saisyoniniwa && screen_num == 4)
        {
			// Hidden only on the first arrival at screen 4; the flag keeps this from running
			// again.
			ui.tool.move.obj.SetActive(false);
			saisyoniniwa = true;
        }

	}

	/// <summary>
	/// タップ操作のコールバック先です
	/// </summary>
	public override void TapBtnAction(string text_gimmic = "")
	{
		// Adds nothing to the base tap handling.
		base.TapBtnAction(text_gimmic);
	}


	/// <summary>
	/// 戻るボタンのコールバック先です。
	/// </summary>
	public override void BackBtnAction()
	{
		// After the base back handling, the checks below consume the one-shot flags and counters
		// left by whatever popup is being dismissed.
		base.BackBtnAction();
		//5円みたいな動的作成物UPした時close発生したら元に戻す系
		if(brockerscreen == true){ 
			// Clears the state left by the automatic mallet chain, so taps reach the scene again.
			brockerscreen = false;
			st07col.scr00Blocker_col.enabled = false;
		  }

		if (domangbool == true)
		{
			// After a wrong door input, the door zoom is shown again.
			domangbool = false;
			UpscreenShow("Up_Scr03_DomaDoorZoom", "upscreen");
		}

		//捕まえたタコイとを自分の中に格納するための処理
		if (takoitofirst == 1)
		{
			// The string becomes owned only now. Because of the else-if, the eggplant reset is
			// skipped on this same back press.
			takoitofirst++;
			takoitoget = true;
		}
		//格納後後は最初からなる状態に
		else if (nasucount >= 1)
		{
			// Any back press with at least one eggplant moved restarts that puzzle. For example,
			// two taps then back gives nasucount 0, three visible eggplants, hidden blockers and
			// rewound tweens.
			nasucount = 0;
			st07up.scr00nasu01.SetActive(true);
			st07tween.scr00nasu01alpha.ResetToBeginning();
			st07up.scr00nasu02.SetActive(true);
			st07tween.scr00nasu02alpha.ResetToBeginning();
			st07up.scr00nasu03.SetActive(true);
			st07tween.scr00nasu03alpha.ResetToBeginning();
			st07up.scr00damynasu01.SetActive(false);
			st07tween.scr00nasu01damyalpha.ResetToBeginning();
			st07up.scr00damynasu02.SetActive(false);
			st07tween.scr00nasu02damyalpha.ResetToBeginning();
			st07up.scr00damynasu03.SetActive(false);
			st07tween.scr00nasu03damyalpha.ResetToBeginning();
		}



		//高たこに格納後の戻るボタン用関数
		if (addgettakoresult == true)
		{
			addgettakoresult = false;
			UpscreenClose();
		}

		//スマホマニュアル操作後
		if(checkmessege == true){
		   // The first close makes checkmessegeint 1, which switches SumahoCommonselect to the
		   // phone view.
		   checkmessege = false;
		   checkmessegeint++;
		   UpscreenClose();
		}
		Debug.Log("  " + stagecnt);

		if(stagecnt == 1)
        {
			// stagecnt 1, after the golden mallet is picked up, becomes 2. Tools go off, the
			// blocker goes on, and KodutiAnimController shows the first mallet.
			stagecnt += 1;
			ui.tool.action.obj.SetActive(false);
			EventMode(true);
			st07col.scr00Blocker_col.enabled = true;
			StartCoroutine(KodutiAnimController());
        }
		else if(stagecnt == 3)
        {

			// stagecnt 3, after the scratch is rubbed, becomes 4. The current screen is saved and
			// the phone notification is shown and made tappable. The glow runs directly on screen
			// 0, or after a fade to Screen_00 from any other screen.
			stagecnt += 1;
			remanberscreen = screen.now_screen;
			st07col.scr00sumahosuku_col.enabled = true; //タップできるよする
			st07up.scr00sumahotuuchi.SetActive(true);
			UpscreenClose();
			ui.tool.move.obj.SetActive(false);
			//メインから直だとちょっと驚かせるためちゃんとスワイプ移動させる用-----
			if (screen.now_screen == 0)
            {
				StartCoroutine(SumartPhoneLight());
			}
			else
            {
				StartCoroutine(SumahomoveLight()); 
			}
		}
		else if (stagecnt == 5)
        {
			// stagecnt 5, after a correct door input, becomes 6. The open-door upscreen is shown
			// with allblocker on, and Clear_seven finishes the stage.
			stagecnt += 1;
			UpscreenClose();
			UpscreenShow("Up_Scr03_DomaDoor", "upscreen");
			up_screen.allblocker.SetActive(true);

			ui.tool.action.obj.SetActive(false);
			EventMode(true);
			StartCoroutine(Clear_seven());

		}
	}

	#region スマホちゃん光る
	/// <summary>
	/// Used when the player is already on screen 0; after 1 second it plays the phone sound, lights
	/// the phone and shows text entry 7.
	/// </summary>
	private IEnumerator SumartPhoneLight()
    {
		EventMode(true);
		ui.tool.move.obj.SetActive(false);
		yield return new WaitForSeconds(1f);
		AudioController.Play("smartphone");
		st07.scr00sumaholight.SetActive(true);
		UpscreenShow("Up_Text", "upscreen");
		TextShow("ステージ07セリフ", 7);
		EventMode(false);
	}
	/// <summary>
	/// Gives the same result as SumartPhoneLight but first fades out, moves to Screen_00 and fades
	/// in, so the glow appears after about 6 seconds (1 + 2 + 2 + 1).
	/// </summary>
	private IEnumerator SumahomoveLight()
    {
		EventMode(true);
		ui.tool.move.obj.SetActive(false);
		sumahosukurachi = true;
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(ui.fade.FadeOut(2f));
		UpscreenClose();
		screen.ScreenMove("Screen_00");
		ui.tool.move.obj.SetActive(false);
		yield return StartCoroutine(ui.fade.FadeIn(2f));
		yield return new WaitForSeconds(1f);
		AudioController.Play("smartphone");
		st07.scr00sumaholight.SetActive(true);
		UpscreenShow("Up_Text", "upscreen");
		TextShow("ステージ07セリフ", 7);
		EventMode(false);
	}

	/// <summary>
	/// Leaves screen 0 for the screen saved in remanberscreen with a 2-second fade on each side,
	/// then gives back the move tool.
	/// </summary>
	private IEnumerator SumahomoveLightEnd()
    {
		ui.tool.move.obj.SetActive(false);
		yield return new WaitForSeconds(0.5f);

		ui.tool.action.obj.SetActive(false);
		yield return new WaitForSeconds(2f);
		UpscreenClose();

		ui.tool.move.obj.SetActive(false);
		yield return StartCoroutine(ui.fade.FadeOut(2f));
		screen.ScreenMove("Screen_0" + remanberscreen);

		yield return StartCoroutine(ui.fade.FadeIn(2f));
		ui.tool.move.obj.SetActive(true);
		EventMode(false);
    }
    #endregion

	#region 宝船
	/// <summary>
	/// Does nothing unless item_state holds "item_Takarabune_u". Disabling the zoom collider stops
	/// a second placement while the animation runs.
	/// </summary>
	public void TakarabuneIn()
    {
		if (item.item_state.Contains("item_Takarabune_u"))
        {
			AudioController.Play("parts-set");
			ItemUse("item_Takarabune");
			st07up.scr00takarabune.SetActive(true);
			st07col.scr00takarabunezoom.enabled = false;
			StartCoroutine(TakarabuneAnimController());
        }
    }

	/// <summary>
	/// After 1 second it closes the upscreen, locks input and plays the sliding-door tween and
	/// sound. Two seconds later it opens Up_Scr00_Fusuma and returns control.
	/// </summary>
	private IEnumerator TakarabuneAnimController()
    {
		yield return new WaitForSeconds(1f);

		UpscreenClose();

		ui.tool.action.obj.SetActive(false);
		ui.tool.move.obj.SetActive(false);
		EventMode(true);
		yield return new WaitForSeconds(1f);

		st07up.scr00fusumaopen.SetActive(true);
		st07tween.scr00fusumaopen.PlayForward();
		AudioController.Play("shouji");

		yield return new WaitForSeconds(2f);

		OnUpCommon("Up_Scr00_Fusuma");

		ui.tool.action.obj.SetActive(true);
		ui.tool.move.obj.SetActive(true);
		EventMode(false);
	}
    #endregion
    #region 金槌

	/// <summary>
	/// Hides the mallet in both views, shows its popup and advances stagecnt; the mallet sequence
	/// itself waits for the next BackBtnAction.
	/// </summary>
	public void GetGoldenHanmer()
    {
		st07up.scr00goldenhanmer.SetActive(false);
		st07.scr00goldenkoduti.SetActive(false);
		UpscreenClose();
		UpscreenShow("item_Kozuchi", "upscreen");
		TextShow("アイテムゲット時St07", 10);

		stagecnt += 1;
	}

	/// <summary>
	/// Started from BackBtnAction at stagecnt 1. It shows the first mallet and restores the action
	/// tool while leaving the move tool hidden.
	/// </summary>
	private IEnumerator KodutiAnimController()
    {
		yield return new WaitForSeconds(1f);
		TextClose();
		UpscreenClose(false);
		ui.tool.move.obj.SetActive(false);
		st07.scr00gk001.SetActive(true);
		ui.tool.action.obj.SetActive(true);
		EventMode(false);
	}
	#endregion
	#region 黄金金槌
	/// <summary>
	/// i is the tapped mallet, 1 to 3. This starts that mallet's swing tween and sound, and
	/// RotationSub continues the sequence for the same index.
	/// </summary>
	public void RotationStart(int i)
    {
		EventMode(true);
		switch (i)
		{
			case 1:
				st07tween.scr00Gfurifuri001.PlayForward();
				AudioController.Play("kozuchi");
				break;
			case 2:
				st07tween.scr00Gfurifuri002.PlayForward();
				AudioController.Play("kozuchi");
				break;
			case 3:
				st07tween.scr00Gfurifuri003.PlayForward();
				AudioController.Play("kozuchi");
				break;

		}
		StartCoroutine(RotationSub(i));
    }

	/// <summary>
	/// After the swing it fades that mallet's glow out, hides it, drops a coin, then branches.
	/// Mallet 1 reveals mallet 2 and hands over to NonStopKduti, mallet 2 reveals mallet 3, and
	/// mallet 3 runs the white-out and DreamReset.
	/// </summary>
	private IEnumerator RotationSub(int i)
	{
		yield return new WaitForSeconds(0.5f);
		switch (i)
		{
			case 1:
				st07tween.scr00golden001.PlayReverse();
				yield return new WaitForSeconds(1f);
				st07.scr00gk001.SetActive(false);
				AudioController.Play("shine_gold1");
				break;
			case 2:
				st07tween.scr00golden002.PlayReverse();
				yield return new WaitForSeconds(1f);
				st07.scr00gk002.SetActive(false);
				AudioController.Play("shine_gold1");
				break;
			case 3:
				st07tween.scr00golden003.PlayReverse();
				yield return new WaitForSeconds(1f);
				st07.scr00gk003.SetActive(false);
				AudioController.Play("shine_gold1");
				break;

		}
		yield return new WaitForSeconds(1f);
		st07tween.scr00goldenconindrop.PlayForward();
		yield return new WaitForSeconds(1f);
		switch (i)
		{
			case 1:
				// The shared drop tween is rewound so it can play again for the next coin.
				st07tween.scr00goldenconindrop.ResetToBeginning();
				AudioController.Play("shine_gold2");
				st07.AddGoldCoin001.SetActive(true);
				yield return new WaitForSeconds(1.5f);
				st07.scr00gk002.SetActive(true);
				StartCoroutine(NonStopKduti());
				break;
			case 2:
				st07tween.scr00goldenconindrop.ResetToBeginning();
				AudioController.Play("shine_gold2");
				st07.AddGoldCoin002.SetActive(true);
				yield return new WaitForSeconds(1.5f);
				st07.scr00gk003.SetActive(true);
				break;
			case 3:
				AudioController.Play("shine_gold2");
				st07.AddGoldCoin003.SetActive(true);
				yield return new WaitForSeconds(2f);
				st07tween.scr00blokerwhiteout.PlayForward();
				yield return new WaitForSeconds(2f);
				// DreamReset runs while the screen is white, so the scenery swap is not seen.
				DreamReset();
				yield return new WaitForSeconds(1f);
				st07tween.scr00blokerwhiteout.PlayReverse();
				AudioController.StopMusic(2f);
				yield return new WaitForSeconds(2f);
				// The blocker is removed about 7 seconds (2 + 2 + 1 + 2) after the third coin
				// appears.
				st07col.scr00Blocker_col.enabled = false;
				ui.tool.action.obj.SetActive(true);
				ui.tool.move.obj.SetActive(true);
				TextShow("ステージ07セリフ", 4);
				break;

		}
	}

	/// <summary>
	/// Started from mallet 1's branch. It swings mallets 2 and 3 in turn without taps, drops each
	/// coin, whites out, calls DreamReset and returns control, with 20.5 seconds of waits in total.
	/// </summary>
	private IEnumerator NonStopKduti()
    {
		brockerscreen = true; //咄嗟にタップしちゃうと何がなんだかわからなくなる用
		yield return new WaitForSeconds(1.5f);
		st07tween.scr00Gfurifuri002.PlayForward();
		AudioController.Play("kozuchi");
		yield return new WaitForSeconds(1.5f);

		st07tween.scr00golden002.PlayReverse();
		yield return new WaitForSeconds(1f);
		st07.scr00gk002.SetActive(false);
		AudioController.Play("shine_gold1");
		st07tween.scr00goldenconindrop.PlayForward();
		yield return new WaitForSeconds(1f);
		st07tween.scr00goldenconindrop.ResetToBeginning();
		AudioController.Play("shine_gold2");
		st07.AddGoldCoin002.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		st07.scr00gk003.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		st07tween.scr00Gfurifuri003.PlayForward();
		AudioController.Play("kozuchi");
		yield return new WaitForSeconds(1.5f);

		st07tween.scr00golden003.PlayReverse();
		yield return new WaitForSeconds(1f);
		st07.scr00gk003.SetActive(false);
		AudioController.Play("shine_gold1");
		yield return new WaitForSeconds(1f);
		st07tween.scr00goldenconindrop.PlayForward();
		yield return new WaitForSeconds(1f);
		AudioController.Play("shine_gold2");
		st07.AddGoldCoin003.SetActive(true);
		yield return new WaitForSeconds(2f);
		st07tween.scr00blokerwhiteout.PlayForward();
		// The music fades over 2.5 seconds while the white-out covers the screen.
		AudioController.StopMusic(2.5f);
		yield return new WaitForSeconds(2f);
		DreamReset();
		yield return new WaitForSeconds(1f);
		st07tween.scr00blokerwhiteout.PlayReverse();
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(1f);
		

		ui.tool.action.obj.SetActive(true);
		ui.tool.move.obj.SetActive(true);
		EventMode(false);
		UpscreenShow("Up_Text", "upscreen");
		TextShow("ステージ07セリフ", 4);
	}
	#endregion

	#region 全部戻す
	/// <summary>
	/// 黒にならないブロッカー使用した際の、夢からもとに戻す用メソッド
	/// </summary>
	public void DreamReset()
    {
		// Marks the dream as over; the DontGo methods read this flag before letting the player
		// leave.
		dreamendflg = true;
		st07.dream_smoke.SetActive(false);
		st07.Scr00Dream_objs_Master.SetActive(false);
		st07.Scr04Dream_objs_Master.SetActive(false);
		st07.Scr05Dream_objs_Master.SetActive(false);
		// Ladders into the dream viewpoints are disabled so they cannot be used after waking.
		st07col.scr04crow_up_col.enabled = false;
		st07col.scr05kadomatu_up_col.enabled = false;
		st07col.scr00fujiwindow_up_col.enabled = false;
		st07col.scr05kanetukibo_col.enabled = true;

		st07up.scr00Dream_obj_kotatu.SetActive(false);
		st07up.scr05Dream_obj_Bell.SetActive(false); 
		st07up.kitune_smile.SetActive(false);

		// Restores the room objects and the "_on" markers that GetCoinforsucuruch, GetSucuruch and
		// GetGenkanKey later hide one by one.
		st07.scr00sugoroku.SetActive(true);
		st07.scr00sumaho.SetActive(true);
		st07.scr00coin_on.SetActive(true);
		st07.scr00sucuruch_on.SetActive(true);
		st07.scr00genkankey_on.SetActive(true);

		st07up.scr00mikan.SetActive(true);
		st07up.scr00rimokon.SetActive(true);
		st07up.scr00sukurachi.SetActive(true);
		st07up.scr00coin.SetActive(true);
		st07up.scr00key.SetActive(true);

		st07up.scr05_kanetukibou.SetActive(true);
		st07up.scr05Kane_D.SetActive(true);

		AudioController.PlayMusic("NewYear");


	}
	#endregion
	#region スマホ画面カスタマイズ

	/// <summary>
	/// スマホちゃん画面部分のrepeatTapの操作内容分岐です。
	/// </summary>
	public void SumahoCommonselect()
    {
		// With checkmessegeint at 1, the phone view opens. Otherwise UP_Smartphone_01_1 opens only
		// while no message is pending.
		if (checkmessegeint == 1)
		{
			OnUpCommon("UP_Smartphone_view");
		}
		else if (checkmessege == false)
		{
			OnUpCommon("UP_Smartphone_01_1");
		}
	}

    /// <summary>
    /// スマホちゃん画面部分の形見外タップ時アクション操作。SmahoAutostartも渡してる用
    /// </summary>
    public void SmahoTapAction()
    {
		// Tapping the phone starts SmahoAutostart only after the scratch has been rubbed with the
		// coin.
		if (kosurimashita == true)
        {
			StartCoroutine(SmahoAutostart());
        }
    }

	/// <summary>
	/// Shows text entry 10 and swaps firstview for fourthview. It lights the phone after 2 seconds
	/// and shows entry 12 after 1.5 more; sumahogoodobj, set at the end, lets DomaDoorCoVer accept
	/// the key.
	/// </summary>
	private IEnumerator SmahoAutostart()
    {
		EventMode(true);

		st07col.sumahogoodok_col.enabled = false;
		ui.tool.action.obj.SetActive(false);
		ui.tool.move.obj.SetActive(false);
		// The next BackBtnAction consumes this flag, closing the upscreen and counting in
		// checkmessegeint.
		checkmessege = true;
		TextShow("ステージ07セリフ", 10);
		ui.tool.action.obj.SetActive(false);
		st07up.firstview.SetActive(false);
		st07up.fourthview.SetActive(true);
		yield return new WaitForSeconds(2f);
		st07up.sma_goodobj.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		TextShow("ステージ07セリフ", 12);
		sumahogoodobj = true;


		EventMode(false);
		ui.tool.action.obj.SetActive(true);

	}
    #endregion
    #region なす(タコイト)

    /// <summary>
    /// なす操作時、引数にiを取って、何個目を操作したかで分岐させる
    /// </summary>
    /// <param name="i"></param>
	public void NastapAction(int i)
    {
		// Each tap fades the chosen eggplant and counts toward nasucount, which NasuAnimController
		// checks against 3.
		ui.tool.action.obj.SetActive(false);
		EventMode(true);
		if (i == 1)
		{
			nasucount += 1;
			st07tween.scr00nasu01alpha.PlayForward();
			StartCoroutine(NasuAnimController(i));

		}
		else if (i == 2)
		{
			nasucount += 1;
			st07tween.scr00nasu02alpha.PlayForward();
			StartCoroutine(NasuAnimController(i));

		}
		else if(i == 3)
		{
			nasucount += 1;
			st07tween.scr00nasu03alpha.PlayForward();
			StartCoroutine(NasuAnimController(i));

		}
	}
	/// <summary>
	/// Shows the matching blocker eggplant and hides the tapped one after 0.5 seconds. On the third
	/// move it unlocks the string; control returns after another 0.5 seconds.
	/// </summary>
	private IEnumerator NasuAnimController(int i)
	{
		AudioController.Play("food_put");
		if (i == 1)
		{
			st07up.scr00damynasu01.SetActive(true);
			st07tween.scr00nasu01damyalpha.PlayForward();
			yield return new WaitForSeconds(0.5f);
			st07up.scr00nasu01.SetActive(false);
		}
		else if (i == 2)
		{
			st07up.scr00damynasu02.SetActive(true);
			st07tween.scr00nasu02damyalpha.PlayForward();
			yield return new WaitForSeconds(0.5f);
			st07up.scr00nasu02.SetActive(false);
		}
		else if (i == 3)
		{
			st07up.scr00damynasu03.SetActive(true);
			st07tween.scr00nasu03damyalpha.PlayForward();
			yield return new WaitForSeconds(0.5f);
			st07up.scr00nasu03.SetActive(false);
		}
		// For example, taps on 1, 2 and 3 give nasucount 3 and enable the string. Once takoitoget
		// is set, later rounds no longer enable it.
		if (nasucount == 3 && takoitoget == false)
		{
			st07col.scr00takoito_col.enabled = true;
		}

		yield return new WaitForSeconds(0.5f);
		ui.tool.action.obj.SetActive(true);
		EventMode(false);
	}

    /// <summary>
    /// 表向けのタコ糸獲得時
    /// </summary>
    public void GetTakoito()
    {
		// Only counts here; ownership is confirmed on the next back press through takoitofirst ==
		// 1.
		takoitofirst += 1;
		st07up.scr00takoito.SetActive(false);
		ItemGet("item_String");
		UpscreenShow("item_String", "upscreen");
		TextShow("アイテムゲット時St07", 0);
	}
    #endregion
    #region 鐘・アクション
    public void Bellinging()
    {
		// Plays the bell sound only; no state changes.
		AudioController.Play("bell_church");
    }
    #endregion

    #region 門松の紐
    public void KadomatuClear()
    {
        // All three kadomatu colliders go off first so no further taps reach them, then DropRope
        // lowers the rope.
        ui.tool.action.obj.SetActive(false);
        EventMode(true);
		st07col.scr05kadomatu01_col.enabled = false;
		st07col.scr05kadomatu02_col.enabled = false;
		st07col.scr05kadomatu03_col.enabled = false;
		StartCoroutine(DropRope());
	}

    private IEnumerator DropRope()
    {
        // Sets "drop" 0.5 seconds after the trigger and makes the rope collectable 2 seconds
        // later.
        yield return new WaitForSeconds(0.5f);
		anim.SetBool("drop",true);
		yield return new WaitForSeconds(2f);
        st07col.scr05getrope_col.enabled = true;
        ui.tool.action.obj.SetActive(true);
        st07.scr05kadomatuhimo.SetActive(true);
        EventMode(false);
    }

	public void GetRope()
    {
		ItemGet("item_Rope");
		UpscreenShow("item_Rope", "upscreen");
		TextShow("アイテムゲット時St07", 2);
		// Hides the rope in both views once it is in the inventory.
		st07.scr05kadomatuhimo.SetActive(false);
		st07up.scr05rope.SetActive(false);
    }
	public void BellOnRope()
    {
		// Needs "item_Rope_u". It swaps the bare hook for the hook-and-rope image and shows the
		// rope in the scene.
		if (item.item_state.Contains("item_Rope_u"))
        {
			ItemUse("item_Rope");
			st07up.scr05hook.SetActive(false);
			st07up.scr05hookandrope.SetActive(true);
			st07.scr05rope_obj.SetActive(true);
        }

    }
    #endregion
    #region 鐘・アニメ含む
    public void SoundOfABellRinging()
    {
        ui.tool.action.obj.SetActive(false);
        EventMode(true);
		// RingingController decides whether this ring pays out the leaf.
		anim2.SetBool("ringing", true);
		StartCoroutine(RingingController());
    }

	private IEnumerator RingingController()
    {
		// On the first ring it waits 2 seconds, starts anim3 "fluffy", waits 4.5 seconds and gives
		// the ginkgo item. Later rings wait the same 6.5 seconds, and both paths clear "ringing"
		// and return control.
		if(ichoreafget == false)
        {
			yield return new WaitForSeconds(2f);
			anim3.SetBool("fluffy", true);
			yield return new WaitForSeconds(4.5f);
			ItemGet("item_Ichou");
			UpscreenShow("item_Ichou", "upscreen");
			TextShow("アイテムゲット時St07", 4);
			ichoreafget = true;
			anim2.SetBool("ringing", false);
		}
		else
        {
			yield return new WaitForSeconds(6.5f);
			anim2.SetBool("ringing", false);

		}
		ui.tool.action.obj.SetActive(true);
		EventMode(false);
	}
    #endregion
    #region カラス

    public void OutNiwafromRouka()
    {
        // Both branches move to screen 4. The arrival plays only while the standing crow is
        // inactive, and KarasuComing activates it, so it plays once.
        if (st07.scr02karasustand.activeSelf == true)
        {
			OnScrTapMove(4);
		}
        else
        {
			OnScrTapMove(4);
			EventMode(true);
			StartCoroutine(KarasuComing());
		}
	}

	private IEnumerator KarasuComing()
    {
		// Shows text entry 16 and starts "karascoming"; 3 seconds later the standing crow is left
		// active, and control returns 1 second after that.
		yield return new WaitForSeconds(1f);
		UpscreenShow("Up_Text", "upscreen");
		TextShow("ステージ07セリフ", 16);
		ui.tool.action.obj.SetActive(false);
		anim6.SetBool("karascoming", true);
		yield return new WaitForSeconds(3f);
		st07.scr02karasustand.SetActive(true);
		yield return new WaitForSeconds(1f);
		ui.tool.action.obj.SetActive(true);
		EventMode(false);

	}
    #endregion
    #region キツネ

	public void KituneTapAction()
    {
		// Needs "item_Ichou_u". Both the jizousanno and kitune colliders go off so neither can be
		// tapped during the fox sequence.
		if(item.item_state.Contains("item_Ichou_u"))
        {
			st07col.jizousanno_col.enabled = false;
			ui.tool.action.obj.SetActive(false);
			EventMode(true);
			ItemUse("item_Ichou");
			AudioController.Play("fox_cry1");
			st07col.kitune_col.enabled = false;
			StartCoroutine(KituneAnim());
        }
    }

	private IEnumerator KituneAnim()
    {
		// Swaps the fox to its smile, starts anim4 "fluffy", shows all three bags and returns
		// control, about 2 seconds in total.
		yield return new WaitForSeconds(0.5f);
		st07tween.scr04kitunedefault.PlayForward();
		st07up.kitune_smile.SetActive(true);
		yield return new WaitForSeconds(1f);
		st07up.kitune_default.SetActive(false);
		anim4.SetBool("fluffy",true);
		yield return new WaitForSeconds(0.5f);
		AudioController.Play("hukubukuro");
		st07up.fukubukuro01.SetActive(true);
		st07up.fukubukuro02.SetActive(true);
		st07up.fukubukuro03.SetActive(true);
		ui.tool.action.obj.SetActive(true);
		EventMode(false);

	}

	/// <summary>
	/// 引数付の福袋
	/// </summary>
	/// <param name="i"></param>
	public void ChoiceFukuro(int i)
    {
		// All bag colliders go off first so only one bag can be picked; i from 1 to 3 swaps that
		// bag for its kite image.
		st07col.fukubukuro01_col.enabled = false;
		st07col.fukubukuro02_col.enabled = false;
		st07col.fukubukuro03_col.enabled = false;
		if (i == 1)
        {
			st07up.fukubukuro01.SetActive(false);
			st07up.takatako01.SetActive(true);

		}
		else if (i == 2)
        {
			st07up.fukubukuro02.SetActive(false);
			st07up.takatako02.SetActive(true);

		}
		else if (i == 3)
        {
			st07up.fukubukuro03.SetActive(false);
			st07up.takatako03.SetActive(true);
		}

	}
	public void GetTakaTako()
    {
		// Re-enables the collider disabled in KituneTapAction, hides every bag through
		// fukuromaster and stops anim4.
		st07col.jizousanno_col.enabled = true;
		st07up.fukuromaster.SetActive(false);
		anim4.SetBool("fluffy", false);
		ItemGet("item_Kite_01");
		UpscreenShow("item_Kite_01", "upscreen");
		TextShow("アイテムゲット時St07", 6);
	}

	public void CrowAtackChaance()
    {
		
		// With the finished kite selected, this launches the crow sequence. Without it, hint entry
		// 2 appears only until the kite has been used once.
		if(item.item_state.Contains("item_Kite_02_u"))
        {
			crowatackbooo = true;
			ui.tool.action.obj.SetActive(false);
			EventMode(true);
			ItemUse("item_Kite_02");
			StartCoroutine(KaiteAnimController());
		}
		else if(crowatackbooo == false)
        {
			TextShow("ステージ07セリフ", 2);
		}
     }

	private IEnumerator KaiteAnimController()
    {
		// The kite flies, the crow reacts and the sparkle drops; the ship item is given after 7.5
		// seconds of waits.
		yield return new WaitForSeconds(1f);
		anim5.SetBool("atack", true);
		AudioController.Play("kite_wind");
		yield return new WaitForSeconds(3f);
		st07up.kurou_face.SetActive(true);
		st07up.extentionmarkcrow.SetActive(true);
		AudioController.Play("crow-cry");
		yield return new WaitForSeconds(1f);
		st07up.kiradrop.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		st07tween.scr04crowdrop.PlayForward();
		yield return new WaitForSeconds(2f);

		st07up.extentionmarkcrow.SetActive(false);
		st07up.kurou_face.SetActive(false);
		ItemGet("item_Takarabune");
		UpscreenShow("item_Takarabune", "upscreen");
		TextShow("アイテムゲット時St07", 8);
		// anim5 is reset only when the ship popup is the current upscreen.
		if(up_screen.now_up.Contains("item_Takarabune"))
        {
			anim5.SetBool("atack", false);
		}
		st07up.kiradrop.SetActive(false);
		ui.tool.action.obj.SetActive(true);
		EventMode(false);
	}
    #endregion


	#region クリアドマの扉

	public void DomaDoorCoVer()
    {
		// There are three cases. With the key and the phone sequence done, the door unlocks and
		// its collider goes off; with the key but not the phone sequence, entry 18 shows; without
		// the key, common entry 22 shows.
		if (item.item_state.Contains("item_Genkan_Key_u") && sumahogoodobj)
        {
			AudioController.Play("key-in2");
			ItemUse("item_Genkan_Key");
			st07up.scr03domadoorlockopen.SetActive(true);
			st07up.scr03domadoorlockopen_sub.SetActive(true);
			st07col.scr03domadoor_col.enabled = false;

		}
		else if (item.item_state.Contains("item_Genkan_Key_u") && !sumahogoodobj)
        {
			TextShow("ステージ07セリフ", 18);
		}
		else
        {
			OnCommonSerif(22);
		}
	}

	public void DomaDoorInputClear()
    {
		// A correct input makes stagecnt 5, and the door opens on the next back press.
		stagecnt += 1;
		OnCommonSerif(6);
    }

	public void DomaDoorInputNg()
    {
		domangbool = true;
		TextShow("ステージ07セリフ", 14);
	}

	private IEnumerator Clear_seven()
    {
		// Shows the open door in both views, fades the music over 1 second and starts StageClear
		// without waiting for it.
		yield return new WaitForSeconds(1f);
		st07up.scr03domadooropen.SetActive(true);
		st07.scr03domaopendoor.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		AudioController.StopMusic(1f);
		ui.tool.action.obj.SetActive(true);

		StartCoroutine(StageClear());

	}
    #endregion
    #region きつね袋の中の品物と紐の結合
    public void AddTakaAndString()
    {
		// && binds tighter than ||, so this accepts the kite popup with the string selected, or
		// the string popup with the kite selected.
		if(up_screen.now_up.Contains("item_Kite_01") && item.item_state.Contains("item_String_u") || up_screen.now_up.Contains("item_String") && item.item_state.Contains("item_Kite_01_u"))
        {
			addgettakoresult = true;
			ItemUse("item_String");
			ItemUse("item_Kite_01");
			ItemGet("item_Kite_02");
			UpscreenShow("item_Kite_02", "upscreen");
			TextShow("ステージ07セリフ", 0);
		}
	}
    #endregion

    #region 閉じていたおっさんの箱モーション
    public void GetCoinforsucuruch()
    {
		// Each of the three pickups hides its up-screen image and its "_on" marker in the room.
		ItemGet("item_Coin");
		UpscreenShow("item_Coin", "upscreen");
		TextShow("アイテムゲット時St07", 12);
		st07up.scr00coin.SetActive(false);
		st07.scr00coin_on.SetActive(false);
	}
	#endregion
	#region 鏡餅

	public void GetSucuruch()
    {
		ItemGet("item_Scratch");
		UpscreenShow("item_Scratch", "upscreen");
		TextShow("アイテムゲット時St07", 16);
		st07up.scr00sukurachi.SetActive(false);
		st07.scr00sucuruch_on.SetActive(false);
	}
    #endregion
    #region たんす
    public void GetGenkanKey()
    {
		ItemGet("item_Genkan_Key");
		UpscreenShow("item_Genkan_Key", "upscreen");
		TextShow("アイテムゲット時St07", 14);
		st07up.scr00key.SetActive(false);
		st07.scr00genkankey_on.SetActive(false);
	}
    #endregion

    #region すくりぃんを5円でゴシゴシ
    /// <summary>
    /// すくりぃんゴシゴシアクション。引数に操作する対象の配置位置の数を取る
    /// </summary>
    /// <param name="i"></param>
    public void SucuruchAction(int i)
    {
		// Works once: the first rub with "item_Coin_u" uses the coin and sets kosurimashita. i
		// from 1 to 3 picks which slot's images appear and moves stagecnt from 2 to 3, so the
		// phone alert runs on the next back press.
		if(kosurimashita == false && item.item_state.Contains("item_Coin_u"))
        {
			AudioController.Play("imo_cut");
			ItemUse("item_Coin");
			kosurimashita = true;
			switch (i)
			{
				case 1:
					//消す画像
					st07up.scr00kosuru_small_01.SetActive(true);
					//操作可能画像生成(画像はそのまま)
					st07up.scr00kosuru_01.SetActive(true);
					stagecnt += 1;
					break;
				case 2:
					st07up.scr00kosuru_small_02.SetActive(true);
					st07up.scr00kosuru_02.SetActive(true);
					stagecnt += 1;
					break;
				case 3:
					st07up.scr00kosuru_small_03.SetActive(true);
					st07up.scr00kosuru_03.SetActive(true);
					stagecnt += 1;
					break;
			}
		}
	}
    /// <summary>
    /// エラー2種。送り先分担。
    /// アイ限定
    /// </summary>
    public void DontGoIroriselect()
    {
		// Until DreamReset has run, this shows text entry 20 instead of moving; afterwards it
		// moves to screen 2.
		if(dreamendflg == true){
		 OnScrTapMove(2);
		}
		else
        {
		    UpscreenShow("Up_Text", "upscreen");
			TextShow("ステージ07セリフ", 20);
		}
	}

	/// <summary>
	/// モノ限定
	/// </summary>
	public void DontGoMonokiselect()
	{
		// Uses the same gate as DontGoIroriselect but leads to screen 7.
		if (dreamendflg == true)
		{ OnScrTapMove(7);
		}
		else
        {
			UpscreenShow("Up_Text", "upscreen");
			TextShow("ステージ07セリフ", 20);
		}
	}

	/// <summary>
	/// はな限定
	/// </summary>
	public void DontGoHanareselect()
	{
		// Uses the same gate but leads to screen 6.
		if (dreamendflg == true)
		{ OnScrTapMove(6); }
		else
        {
			UpscreenShow("Up_Text", "upscreen");
			TextShow("ステージ07セリフ", 20);
		}
	}
    #endregion
}
