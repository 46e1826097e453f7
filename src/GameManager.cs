using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//====================================================
// 全ステージ共通の処理。各ステージのManagerはこれを継承する
//====================================================
public abstract class GameManager : MonoBehaviour
{
    [Header("共通")]
    public UI ui;
    public Item item;
    public UpScreen up_screen;
    public ScreenObj screen;
    public ClearObj clear;
    public TextObj text;

    public bool isresult;
    public bool tako_limiter;

    bool eventmode; //演出中はタップを受け付けない
    bool upeventstop; //アップ内の演出中もタップを受け付けない

    [Serializable]
    public class UI
    {
        public Tool tool;
        public Fade fade;
    }

    [Serializable]
    public class Tool
    {
        public Bar top;
        public ActionBar action;
        public Bar move;
    }

    [Serializable]
    public class Bar
    {
        public GameObject obj;
    }

    [Serializable]
    public class ActionBar : Bar
    {
        public GameObject btn_back;
    }

    [Serializable]
    public class Fade
    {
        public FadeImage i_fade;

        /// <summary>
        /// Darkens the screen: i_fade goes from end_color to start_color in time seconds.
        /// </summary>
        public IEnumerator FadeOut(float time)
        {
            return IFade(i_fade.end_color, i_fade.start_color, time);
        }

        public IEnumerator FadeIn(float time)
        {
            return IFade(i_fade.start_color, i_fade.end_color, time);
        }

        IEnumerator IFade(Color from, Color to, float time)
        {
            SpriteRenderer sprite = i_fade.GetComponent<SpriteRenderer>();
            i_fade.gameObject.SetActive(true);
            for (float t = 0; t < time; t += Time.deltaTime)
            {
                sprite.color = Color.Lerp(from, to, t / time);
                yield return null;
            }
            sprite.color = to;
            // A clear fade is switched off so it does not cover the screen.
            i_fade.gameObject.SetActive(to.a > 0);
        }
    }

    [Serializable]
    public class Item
    {
        /// <summary>
        /// Held items in slot order.
        /// </summary>
        public List<string> box_state = new List<string>();
        /// <summary>
        /// Held items; the selected one stands as its name plus "_u".
        /// </summary>
        public List<string> item_state = new List<string>();
    }

    [Serializable]
    public class UpScreen
    {
        public string now_up = string.Empty;
        public bool isUp;
        public GameObject allblocker;
        /// <summary>
        /// The close-ups and their frames, found by name.
        /// </summary>
        public List<GameObject> ups = new List<GameObject>();
        /// <summary>
        /// The close-ups under now_up, which the back button returns to.
        /// </summary>
        public List<string> history = new List<string>();
        [NonSerialized] public GameObject frame;
        [NonSerialized] public string last_up = string.Empty;

        public void Show(string up_name, bool isshow)
        {
            GameObject up = ups.Find(x => x.name == up_name);
            if (up != null) { up.SetActive(isshow); }
            else { Debug.LogWarning("アップがありません: " + up_name); }
        }
    }

    [Serializable]
    public class ScreenObj
    {
        public List<GameObject> screens = new List<GameObject>();
        public int now_screen;
        [NonSerialized] public GameManager mana;

        /// <summary>
        /// Shows the screen named screen_name ("Screen_03") and tells the stage its number; a name
        /// without a number ("Screen_Summer") gives -1.
        /// </summary>
        public void ScreenMove(string screen_name)
        {
            foreach (GameObject s in screens) { s.SetActive(s.name == screen_name); }
            int num;
            now_screen = int.TryParse(screen_name.Substring(screen_name.IndexOf('_') + 1), out num) ? num : -1;
            mana.LocationEvent(now_screen);
        }
    }

    [Serializable]
    public class ClearObj
    {
        [NonSerialized] public string stage;

        public IEnumerator ServerSend()
        {
            yield return ActTransmission.DataTransmission.LogToServer();
        }

        public void StageSave()
        {
            PlayerPrefs.SetInt("Stage" + stage + "Clear", 1);
        }
    }

    [Serializable]
    public class TextObj
    {
        public GameObject window;
        public UILabel label;
        public List<TextEvent> events = new List<TextEvent>();
        /// <summary>
        /// Lines shown with the log flag, oldest first.
        /// </summary>
        public List<string> log = new List<string>();
    }

    /// <summary>
    /// "02" for Manager02: the number in the stage's scene and line names.
    /// </summary>
    string StageNum
    {
        get { return GetType().Name.Substring("Manager".Length); }
    }

    /// <summary>
    /// 開始時の処理。ツールバーを隠し、最初の場面を出してフェードインする
    /// </summary>
    protected virtual IEnumerator Start()
    {
        screen.mana = this;
        clear.stage = StageNum;
        ui.tool.action.obj.SetActive(false);
        ui.tool.move.obj.SetActive(false);
        screen.ScreenMove("Screen_00");
        yield return StartCoroutine(ui.fade.FadeIn(1f));
    }

    void Update()
    {
        // A tap goes to Gimmic with the 3D and 2D colliders under it, unless an event holds input.
        if (Input.GetMouseButtonDown(0) && !eventmode && !upeventstop && !up_screen.allblocker.activeSelf)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Transform obj3d = Physics.Raycast(ray, out hit) ? hit.transform : null;
            Transform obj2d = Physics2D.GetRayIntersection(ray).transform;
            if (obj3d != null || obj2d != null)
            {
                Gimmic(obj3d, obj2d);
            }
        }
        StageUpdate();
    }

    protected abstract void StageUpdate();

    /// <summary>
    /// ギミック(コリジョン)が反応した際に起動するイベント。Managerにそれぞれ記載する
    /// </summary>
    protected virtual void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
    }

    /// <summary>
    /// 場面切り替えを行った際のイベント
    /// </summary>
    public virtual void LocationEvent(int screen_num)
    {
    }

    /// <summary>
    /// The tap button: closes the line shown, and shows text_gimmic when one is given.
    /// </summary>
    public virtual void TapBtnAction(string text_gimmic = "")
    {
        TextClose();
        if (text_gimmic != string.Empty)
        {
            text.label.text = text_gimmic;
            text.window.SetActive(true);
        }
    }

    /// <summary>
    /// The back button: closes the line and returns one close-up.
    /// </summary>
    public virtual void BackBtnAction()
    {
        AudioController.Play("back");
        TextClose();
        if (!up_screen.isUp) { return; }
        up_screen.last_up = up_screen.now_up;
        if (up_screen.history.Count == 0)
        {
            UpscreenClose(true);
            return;
        }
        up_screen.Show(up_screen.now_up, false);
        up_screen.now_up = up_screen.history[up_screen.history.Count - 1];
        up_screen.history.RemoveAt(up_screen.history.Count - 1);
        up_screen.Show(up_screen.now_up, true);
    }

    //-----------------------------------------
    // 場面
    //-----------------------------------------
    public void OnScrTapMove(int screen_num)
    {
        screen.ScreenMove("Screen_" + screen_num.ToString("00"));
    }

    public void LocationMove(string location)
    {
        screen.ScreenMove("Screen_" + location);
    }

    //-----------------------------------------
    // アップ
    //-----------------------------------------
    public void OnUpCommon(string up_name)
    {
        UpscreenShow(up_name);
    }

    /// <summary>
    /// Shows the close-up up_name in the frame up_type; a close-up already shown is kept for the
    /// back button. The move bar gives way to the back button.
    /// </summary>
    protected void UpscreenShow(string up_name, string up_type = "upscreen", bool se = true)
    {
        if (se) { AudioController.Play("up"); }
        if (up_screen.isUp && up_screen.now_up != up_name)
        {
            up_screen.Show(up_screen.now_up, false);
            up_screen.history.Add(up_screen.now_up);
        }
        if (up_screen.frame != null && up_screen.frame.name != up_type) { up_screen.frame.SetActive(false); }
        up_screen.frame = up_screen.ups.Find(x => x.name == up_type);
        if (up_screen.frame != null) { up_screen.frame.SetActive(true); }
        up_screen.Show(up_name, true);
        up_screen.now_up = up_name;
        up_screen.isUp = true;
        ui.tool.move.obj.SetActive(false);
        ui.tool.action.btn_back.SetActive(true);
    }

    /// <summary>
    /// Closes every close-up; with ismove the move bar comes back.
    /// </summary>
    protected void UpscreenClose(bool ismove = true)
    {
        if (up_screen.isUp) { up_screen.Show(up_screen.now_up, false); }
        if (up_screen.frame != null) { up_screen.frame.SetActive(false); }
        up_screen.frame = null;
        up_screen.history.Clear();
        up_screen.now_up = string.Empty;
        up_screen.isUp = false;
        ui.tool.action.btn_back.SetActive(false);
        if (ismove) { ui.tool.move.obj.SetActive(true); }
    }

    /// <summary>
    /// Shows again the close-up that the back button closed last.
    /// </summary>
    protected void UpscreenBack()
    {
        if (up_screen.last_up != string.Empty) { UpscreenShow(up_screen.last_up, "upscreen", false); }
    }

    protected void UpEventStop(bool stop)
    {
        upeventstop = stop;
    }

    protected void EventMode(bool mode)
    {
        eventmode = mode;
    }

    //-----------------------------------------
    // テキスト
    //-----------------------------------------
    /// <summary>
    /// Shows line index of the event event_name, its tags coloured; islog also keeps it in the log
    /// when the event keeps one.
    /// </summary>
    protected void TextShow(string event_name, int index, bool islog = false)
    {
        TextEvent ev = text.events.Find(x => x.event_name == event_name);
        if (ev == null || index < 0 || index >= ev.parameters.Count)
        {
            Debug.LogWarning("セリフがありません: " + event_name + " " + index);
            return;
        }
        TextParameter param = ev.parameters[index];
        string line = param.text;
        if (param.tags != null)
        {
            foreach (TextTag tag in param.tags)
            {
                line = line.Replace(tag.target, "[" + tag.tag_code + "]" + tag.target + "[-]");
            }
        }
        text.label.text = line;
        text.label.color = param.text_color;
        text.window.SetActive(true);
        if (islog && ev.text_log) { text.log.Add(line); }
    }

    public void TextClose()
    {
        text.label.text = string.Empty;
        text.window.SetActive(false);
    }

    protected void OnCommonSerif(int index)
    {
        TextShow("共通セリフ", index, true);
    }

    protected void OnStageSerif(int index)
    {
        TextShow("ステージ" + StageNum + "セリフ", index, true);
    }

    /// <summary>
    /// The stage's line in a text close-up, so the back button closes it.
    /// </summary>
    protected void OnStageSerifBack(int index)
    {
        UpscreenShow("Up_Text", "upscreen", false);
        OnStageSerif(index);
    }

    //-----------------------------------------
    // アイテム
    //-----------------------------------------
    /// <summary>
    /// Puts the item in the next slot; isselect selects it, se plays the item sound.
    /// </summary>
    protected void ItemGet(string item_name, bool isselect = false, bool se = true)
    {
        item.box_state.Add(item_name);
        item.item_state.Add(item_name);
        if (isselect) { ItemSelect(item_name); }
        if (se) { AudioController.Play("item"); }
    }

    protected void ItemUse(string item_name)
    {
        item.box_state.Remove(item_name);
        item.item_state.Remove(item_name);
        item.item_state.Remove(item_name + "_u");
    }

    /// <summary>
    /// The item bar: selects a held item, or unselects it when it is already selected.
    /// </summary>
    public void ItemSelect(string item_name)
    {
        bool selected = item.item_state.Contains(item_name + "_u");
        for (int i = 0; i < item.item_state.Count; i++)
        {
            if (item.item_state[i].EndsWith("_u"))
            {
                item.item_state[i] = item.item_state[i].Substring(0, item.item_state[i].Length - 2);
            }
        }
        int index = item.item_state.IndexOf(item_name);
        if (!selected && index >= 0)
        {
            item.item_state[index] = item_name + "_u";
            AudioController.Play("select");
        }
    }

    //-----------------------------------------
    // クリア
    //-----------------------------------------
    /// <summary>
    /// The stage's end: the clear is saved and sent, then the next stage is loaded after a fade.
    /// </summary>
    protected IEnumerator StageClear()
    {
        EventMode(true);
        clear.StageSave();
        yield return StartCoroutine(clear.ServerSend());
        yield return StartCoroutine(MainFadeOut(1f));
        SceneManager.LoadSceneAsync("Stage" + (int.Parse(StageNum) + 1).ToString("00"));
    }

    protected IEnumerator MainFadeOut(float time)
    {
        return ui.fade.FadeOut(time);
    }

    protected IEnumerator MainFadeIn(float time)
    {
        return ui.fade.FadeIn(time);
    }
}
