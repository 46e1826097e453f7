// The host's part that Unity plays for the game: builds a scene's objects from one table, runs its
// frames over the engine stand-in and passes typed taps, buttons and waits on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Each Host builds one scene from its table entry, then is driven through Run. The constructor
/// creates the root components, fills their serialized fields by reflection, adds the GameManager's
/// own parts, hides the listed objects, wires events and settles the first frames. Each Run prints
/// only the state lines that changed since the previous report.
/// </summary>
public class Host
{
    /// <summary>
    /// One scene: its root components; objects that start hidden; list sizes (Type.field=n) and
    /// dial sprite counts (Type.field*n); event wiring (Type.event=Type.path.Method); close-ups;
    /// objects named otherwise than their field (field=name); extra colliders (name, name:2d).
    /// </summary>
    record Scene(string roots, string hidden = "", string sizes = "", string wires = "", string ups = "", string names = "", string colliders = "");

    /// <summary>
    /// Keys are the scene names the constructor and Program accept; every entry string is
    /// space-separated words. For example, "DomaDrawerInputSt02.btns=2" gives that list two items,
    /// and "KadomatuInputSt07.btns*4" gives each SpriteController made for that list four sprites.
    /// </summary>
    static readonly Dictionary<string, Scene> scenes = new Dictionary<string, Scene>
    {
        ["ServerCheck"] = new Scene("ServerCheck", hidden: "popup"),
        ["Stage02"] = new Scene("Manager02 DomaDrawerInputSt02",
            hidden: "cateatniboshi ebi_dish futaend irori_door iroridooropen kamaboko_dish konbu_dish osechinofutra outcat remocon_cell remoconafter televion televisionon zoriset OkAction damymikan damymochi ebi01damy ebi01false ebi01true ebi02damy ebi02false ebi02true ebi03damy ebi03true kamabokodamy kamabokofalse kamabokotrue konbu01false konbu02false konbudamy konbuturue masterbroker mochi_drawer_top mochi_drawer_under nekosonoatoni niboshi remocon_back screenblocker screenblocker2d kichen_drawer st07door",
            sizes: "St02UpObj.KagamiMochiList=2 DomaDrawerInputSt02.btns=2 DomaDrawerInputSt02.btncols=2",
            wires: "DomaDrawerInputSt02.okevent=Manager02.OnKichinClear DomaDrawerInputSt02.ngevent=Manager02.DomaInputNg",
            ups: "Up_Scr02_Iori Up_Scr02_Iori_Door Up_Scr02_Iori_memo Up_Scr02_Mochi Up_Scr02_Remocon Up_Scr02_Television Up_Scr02_Kotatu Up_Scr02_Engawa Up_Scr03_Jubako Up_Scr03_Kitchen_drawer Up_Scr03_Kitchen_drawer_input item_Cell item_Kamaboko_01 item_Kamaboko_02 item_Knife item_Konbu item_Remocon_01 item_Shrimp item_Zouri item_niboshi",
            names: "kichin_col=scr03_Kitchen_col"),
        ["Stage04"] = new Scene("Manager04",
            hidden: "Niwa_sekisetu buttononremocon obj_rousokuon ojyu_a_1 ojyu_a_2 ojyu_a_3 ojyu_after rousokuon scr03mochi SnowSystem count1 count2 count3 count4 count5 karu_words02 karu_words03 karuta karuta_frame obj_rousokubackkey ojyu ojyu_b_1 ojyu_b_2 ojyu_b_3 rousokubackkey televiscene1 televiscene2 televiscene3 televisionon upkaruta Day_Kane_kane Day_Kane_tourou Day_Niwa_jizo Day_Niwa_jizo_up barakaruta crackmochi obj_Day_Hanare obj_Day_Ima_window obj_Day_Kane obj_Day_Niwa obj_Day_Rouka shelfopen sugoroku sumaho",
            ups: "Up_Scr00_Television Up_Scr00_Remocon Up_Scr01_MonookiDoor Up_Scr04_Hanare_door Up_Scr04_Hanare_shelf Up_Scr05_Touro Up_Scr02_Irori Up_Scr02_Ojyu item_8button item_CartaBox item_CartaBox_Button_input item_KeyMonooki item_KeySshelf item_Match"),
        ["Stage05"] = new Scene("Manager05 KumaShelfInputSt05 DrawerInputSt05",
            hidden: "dooropen fude_stroke irorisumi jyounetu jyounetu_ashiato jyounetu_obj kibou kibou_ashiato kibou_obj sekisetu01 sekisetu02 sekisetunone zenshin zenshin_ashiato zenshin_obj sugoroku_open sugorokusetumei02 syuji_select_frame bigshelf kumashelf underbigshelf",
            sizes: "KumaShelfInputSt05.btns=4 KumaShelfInputSt05.btncols=4 DrawerInputSt05.btns=9 DrawerInputSt05.btncols=9",
            wires: "KumaShelfInputSt05.okevent=Manager05.KumaInputClear KumaShelfInputSt05.ngevent=Manager05.KumaInputNg DrawerInputSt05.okevent=Manager05.MoonMonookiInputClear DrawerInputSt05.ngevent=Manager05.BigInputNg",
            ups: "UP_Scr07BigShelf_input UP_Scr07_BigShelf UP_Scr07_small_shelf UP_Scr07_small_shelf_input Up_Scr02_Table_A Up_Scr02_Table_B Up_Scr04_Sugoroku Up_Scr03_Irori Up_Scr06_Syodo Up_Scr08_Door item_Bokujuu item_Instructions item_Scissors item_SnowScop item_WriteBrush_01 item_WriteBrush_02",
            colliders: "scr02_tablea_col:2d scr02_tableb_col:2d"),
        ["Stage06"] = new Scene("Manager06 HagoitaInputSt06 TyadutsuInputSt06 Summer_Mode",
            hidden: "clearback clearfade hariganeoff iwai_kinako iwai_kuu iwai_mochi kinakorap_open machiuke mochiafter moci02 nabeoff onami scr00futon scr00sumahomax scr02_mochi_yaketa scr02_on_ami scr02nabe_out sma_open thirdview blocker clearbtn somen uptea2 hagoita_front hagoita_back hagoitadrawer_open message mochibefore mochibyooon scr02_on_mochi secondview sma_now uiback uiserif up_hintcol upfan upfanbtnon_out upfanbtnoff_push upfanhint upframe uplunch uptable backfanstop shindraweropen",
            sizes: "HagoitaInputSt06.btns=3 HagoitaInputSt06.btncols=3 TyadutsuInputSt06.bars=4 TyadutsuInputSt06.btns=4 TyadutsuInputSt06.btnmarks=4 TyadutsuInputSt06.btncols=4 Summer_Mode.chopsticks=4 Summer_Mode.chopsticks*4 Summer_Mode.seriflabels=10",
            wires: "HagoitaInputSt06.okevent=Manager06.HagoitaDrawerInputClear TyadutsuInputSt06.okevent=Manager06.st06tween.door1.PlayForward TyadutsuInputSt06.okevent=Manager06.st06tween.door2.PlayForward Summer_Mode.summerclear=Manager06.SummerFinished",
            ups: "UP_Scr06_Hagoita UP_Scr06_UPUP_HagoitaShelf_Lock_01 Up_Scr03_Tyadutsu Up_Scr03_Shink Up_Scr02_Irori Up_Scr00_Sumaho Up_Text item_Ami item_Iwaihashi_01 item_Iwaihashi_02 item_Iwaihashi_03 item_Kinako_01 item_Kinako_02 item_Mochi_01 item_Mochi_02 item_pliers"),
        ["Stage07"] = new Scene("Manager07 KadomatuInputSt07 DomadoorInputSt07",
            hidden: "AddGoldCoin001 AddGoldCoin002 AddGoldCoin003 fourthview scr00fusumaopen scr00kosuru_01 scr00kosuru_02 scr00kosuru_03 scr00kosuru_small_01 scr00kosuru_small_02 scr00kosuru_small_03 scr00mikan scr00rimokon scr00sugoroku scr00sumaho scr00sumaholight scr00sumahotuuchi scr00takarabune scr02karasustand scr03domadoorlockopen scr03domadoorlockopen_sub scr03domadooropen scr03domaopendoor scr05Kane_D scr05_kanetukibou scr05hookandrope scr05rope_obj sma_goodobj takatako01 takatako02 takatako03 extentionmarkcrow fukubukuro01 fukubukuro02 fukubukuro03 kiradrop kitune_smile kurou_face scr00coin scr00coin_on scr00damynasu01 scr00damynasu02 scr00damynasu03 scr00genkankey_on scr00gk001 scr00gk002 scr00gk003 scr00key scr00sucuruch_on scr00sukurachi scr05kadomatuhimo",
            sizes: "KadomatuInputSt07.btns=3 KadomatuInputSt07.btns*4 KadomatuInputSt07.btncols=3 DomadoorInputSt07.btns=7 DomadoorInputSt07.btncols=7",
            wires: "KadomatuInputSt07.okevent=Manager07.KadomatuClear DomadoorInputSt07.okevent=Manager07.DomaDoorInputClear DomadoorInputSt07.ngevent=Manager07.DomaDoorInputNg",
            ups: "Up_Scr00_Kotatu Up_Scr05_kadomatu Up_Scr05_Bell Up_Scr04_Kitune Up_Scr04_Crow Up_Scr00_Takarabune Up_Scr00_Fusuma Up_Scr00_Coin UP_Smartphone_01_1 UP_Smartphone_view Up_Scr03_DomaDoor Up_Scr03_DomaDoorZoom Up_Text item_Coin item_Genkan_Key item_Ichou item_Kite_01 item_Kite_02 item_Kozuchi item_Rope item_Scratch item_String item_Takarabune"),
        ["Stage08"] = new Scene("Manager08 MonInputSt08 LastInputSt08 ParticleGokou",
            hidden: "hand03 result resultbtns resultthx scr02broken01 scr02broken02 scr02brokenmoshi01 scr02brokenmoshi02 scr02dropmikan scr02mikandrop scr07daruma_left scr07kyatatu scr07onkyatatu scr08crack01 scr08crack02 scr08genkanopen scr08ice001 scr08ice002 scr08ice003 scr08ice004 scr08yellowbutton scr08yellowbuttonUp scr09hisyaku_water scr09wetkanbanup scr09wetkanbanupup OsaisenUp_damy SanpaiUp_Ui hand01 hand02 scr02yubinbutton scr08Ripple scr08putyellobuttoninput scr08openmailbox ParticleGokou",
            sizes: "MonInputSt08.btns=5 MonInputSt08.btncols=5 LastInputSt08.btns=7 LastInputSt08.btns*6 LastInputSt08.btncols=5",
            wires: "MonInputSt08.okevent=Manager08.GenkanGateInputClear LastInputSt08.okevent=Manager08.OsaisenClear LastInputSt08.ngevent=Manager08.OsaisenNg ParticleGokou.whiteout=Manager08.WhiteOutView ParticleGokou.okevent=Manager08.ResuleMove",
            ups: "Up_Scr07_Dharma Up_Scr08_Gate Up_Scr08_Yubin Up_Scr08_Yubin_Input Up_Scr02_Mochi Up_Scr08_Hachi Up_Scr09_Chouzuba Up_Scr09_Chouzuba_Huda Up_Scr09_Osaisen Up_Text item_Flyer item_Goen item_Hishaku item_Stepladder item_WoodHammer_01 item_WoodHammer_02 item_WoodHammer_03 item_Y_Button",
            colliders: "upmizuba_col upkanban_col"),
    };

    /// <summary>
    /// Root components in table order; Make hands out one of these for any component field of a
    /// matching type instead of building a new one, so managers and input panels refer to each
    /// other.
    /// </summary>
    public readonly List<MonoBehaviour> roots = new List<MonoBehaviour>();
    /// <summary>
    /// Every GameObject the host creates, in creation order; the constructor sets visibility by
    /// name over it and Tap takes the first object with a matching name.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// The first root that is a GameManager, or null; select, back and the text, close-up, screen
    /// and item state lines all need it.
    /// </summary>
    public GameManager mana;
    readonly Scene scene;
    /// <summary>
    /// names maps a field name to the object name to use; sizes maps "Type.field" to a list length;
    /// dials maps "Type.field" to the sprite count of each SpriteController made under that key.
    /// </summary>
    readonly Dictionary<string, string> names, sizes, dials;
    /// <summary>
    /// Every UILabel made by NewComponent, reported by State.
    /// </summary>
    readonly List<UILabel> labels = new List<UILabel>();
    /// <summary>
    /// The State text at the last report; Report compares against it.
    /// </summary>
    string last;

    /// <summary>
    /// Program checks its argument against these keys and lists them in its usage line.
    /// </summary>
    public static IEnumerable<string> SceneNames => scenes.Keys;

    /// <summary>
    /// The order matters: roots must exist before any field is filled, fields before BuildParts
    /// adds to their lists, all objects before the hidden pass, and the state snapshot before the
    /// first frames.
    /// </summary>
    public Host(string scene_name, bool offline = false)
    {
        // An unknown name throws here, before anything is reset.
        scene = scenes[scene_name];
        names = Pairs(scene.names, '=');
        sizes = Pairs(scene.sizes, '=');
        // The same sizes string read a second time: "=" words become list sizes and "*" words
        // become dial counts, and neither map sees the other's words.
        dials = Pairs(scene.sizes, '*');
        Engine.Reset();
        AudioController.Reset();
        // The loaded-scene and opened-URL lists are emptied so that what this scene records starts
        // from nothing.
        SceneManager.loaded.Clear();
        Application.openedURLs.Clear();
        Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        // Quiet stays on while objects are built, hidden and wired, and is switched off before the
        // first snapshot and frames.
        Engine.Quiet = true;
        foreach (string type in Words(scene.roots))
        {
            // The type is looked up in GameManager's assembly, and each root gets its own object
            // named after its type; Fill later uses that name for a bar's obj field.
            roots.Add((MonoBehaviour)NewObject(type).AddComponent(typeof(GameManager).Assembly.GetType(type)));
        }
        mana = roots.OfType<GameManager>().FirstOrDefault();
        // Filling starts only once every root exists, so a field whose type is another root is
        // given that root.
        foreach (MonoBehaviour root in roots) { Fill(root, root.GetType(), root.name); }
        foreach (string c in Words(scene.colliders))
        {
            // "scr02_tablea_col:2d" makes an object named scr02_tablea_col with a Collider2D; a
            // word without ":2d" gets a 3D Collider. NewComponent adds no second collider in
            // either case.
            NewComponent(c.EndsWith(":2d") ? typeof(Collider2D) : typeof(Collider), c.Split(':')[0]);
        }
        // BuildParts adds to the up_screen, screen and text lists that Fill has just created
        // empty.
        if (mana != null) { BuildParts(); }
        // Hidden are the table's names, the fixed window, allblocker, btn_back and upscreen
        // objects, every close-up, and every Screen_ object. Each of those is named after its
        // field, and every other object starts active.
        var hidden = Words(scene.hidden + " window allblocker btn_back upscreen " + scene.ups).Concat(objects.Where(o => o.name.StartsWith("Screen_")).Select(o => o.name)).ToHashSet();
        // Visibility goes by name, so every object sharing a hidden name is hidden.
        foreach (GameObject obj in objects) { obj.SetActive(!hidden.Contains(obj.name)); }
        foreach (var wire in Words(scene.wires).Select(w => w.Split('='))) { Wire(wire[0], wire[1]); }
        Engine.Quiet = false;
        // Taken before Settle, so the first report shows what the first frames changed.
        last = State();
        Console.WriteLine("== " + scene_name + (offline ? " (offline)" : ""));
        // Whatever the roots do on their first frames has run before the first command is read.
        Settle();
    }

    /// <summary>
    /// An empty string gives no words, so an unused table column costs nothing.
    /// </summary>
    static string[] Words(string text) => text.Split(' ', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Words without the separator are dropped, and for a repeated key the first word wins: "A.x=2
    /// A.x=3" gives A.x → "2".
    /// </summary>
    static Dictionary<string, string> Pairs(string text, char sep) =>
        Words(text).Where(w => w.Contains(sep)).GroupBy(w => w.Split(sep)[0]).ToDictionary(g => g.Key, g => g.First().Split(sep)[1]);

    /// <summary>
    /// Every object goes through here, so objects covers everything the host made.
    /// </summary>
    GameObject NewObject(string name)
    {
        var obj = new GameObject(name);
        objects.Add(obj);
        return obj;
    }

    /// <summary>
    /// An object named after the field with a sprite and a collider, as the scene's sprites have.
    /// </summary>
    Component NewComponent(Type type, string name)
    {
        // The object gets a SpriteRenderer unless one is the requested type, and a 3D Collider
        // unless a collider is requested. A plain GameObject field therefore gets something a tap
        // can hit.
        GameObject obj = NewObject(name);
        if (type != typeof(SpriteRenderer)) { obj.AddComponent<SpriteRenderer>(); }
        if (type != typeof(Collider) && type != typeof(Collider2D)) { obj.AddComponent<Collider>(); }
        // A Transform cannot be added, so the object's own transform is returned.
        Component c = type == typeof(Transform) ? obj.transform : obj.AddComponent(type);
        if (c is UILabel label) { labels.Add(label); }
        return c;
    }

    /// <summary>
    /// Fills the serialized fields of target: Unity objects get a new object named after the field
    /// (a bar's obj after the bar),
    /// holder classes are filled in turn, lists get the size the table gives.
    /// </summary>
    void Fill(object target, Type type, string parent)
    {
        // Walks from the runtime type down through its bases, stopping at MonoBehaviour or object,
        // so fields inherited from GameManager, such as ui and text, are filled too. DeclaredOnly
        // keeps each field to a single visit.
        for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Unity's serialization rule: public or [SerializeField], and not [NonSerialized].
                // ScreenObj.mana, UpScreen.frame, last_up and ClearObj.stage are therefore left
                // for the game to set.
                if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) { continue; }
                // A field named obj takes its holder's name: Tool.action is an ActionBar filled
                // with parent "action", so Bar.obj becomes an object named "action" and btn_back
                // one named "btn_back".
                object value = Make(f.FieldType, f.Name == "obj" ? parent : f.Name, t.Name + "." + f.Name);
                // A null result leaves the field's own initializer, as for strings, bools and
                // ints. Lists are always replaced, and stay empty unless the table sizes them.
                if (value != null) { f.SetValue(target, value); }
            }
        }
    }

    object Make(Type type, string name, string key)
    {
        // The rename applies before every branch. For example, kichin_col=scr03_Kitchen_col makes
        // the kichin_col field's object be named scr03_Kitchen_col.
        if (names.TryGetValue(name, out string renamed)) { name = renamed; }
        if (type == typeof(GameObject)) { return NewComponent(typeof(Transform), name).gameObject; }
        // A sprite only carries its name; no object is created for it.
        if (type == typeof(Sprite)) { return new Sprite { name = name }; }
        // Empty here; Wire adds listeners after the hidden pass.
        if (type == typeof(UnityEvent)) { return new UnityEvent(); }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // IsInstanceOfType also matches roots of derived types, and the first match in roots
            // order wins.
            MonoBehaviour root = roots.FirstOrDefault(r => type.IsInstanceOfType(r));
            if (root != null) { return root; }
            Component c = NewComponent(type, name);
            if (c is SpriteController dial)
            {
                // Splitting at "[" drops the list index, so every item of a list shares the count;
                // without an entry a dial gets 10 sprites. For example, item 0 of
                // KadomatuInputSt07.btns gets sprites btns0_0 through btns0_3.
                int count = dials.TryGetValue(key.Split('[')[0], out string n) ? int.Parse(n) : 10;
                for (int i = 0; i < count; i++) { dial.sprite.Add(new Sprite { name = name + "_" + i }); }
            }
            return c;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            Type item = type.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(type);
            // A list without a size entry stays empty. For example, DrawerInputSt05.btns=9 gives
            // nine items.
            int size = sizes.TryGetValue(key, out string s) ? int.Parse(s) : 0;
            for (int i = 0; i < size; i++)
            {
                // String items become "name[i]"; other items are made under name plus index, so
                // btns gives objects btns0, btns1 and so on, keyed "Type.btns[0]".
                list.Add(item == typeof(string) ? name + "[" + i + "]" : Make(item, name + i, key + "[" + i + "]"));
            }
            return list;
        }
        // Only [Serializable] classes outside any namespace are treated as holders, which takes in
        // GameManager's nested UI, Tool, Bar and the like but no Unity or System class.
        if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Namespace == null && type != typeof(string))
        {
            object holder = Activator.CreateInstance(type);
            // The holder's field name is the parent, so a Bar's obj is named after the field
            // holding the Bar.
            Fill(holder, type, name);
            return holder;
        }
        return null;
    }

    /// <summary>
    /// GameManager's own parts: close-ups and their frame, screens, and the lines of its TextEvents,
    /// each a placeholder naming its event and index.
    /// </summary>
    void BuildParts()
    {
        // The characters after "Manager": Manager06 gives "06".
        string num = mana.GetType().Name.Substring("Manager".Length);
        // The upscreen frame and Up_Text come first, and Distinct drops the table's own Up_Text.
        // These objects are made without a sprite or collider.
        foreach (string up in Words("upscreen Up_Text " + scene.ups).Distinct())
        {
            mana.up_screen.ups.Add(NewObject(up));
        }
        // Screen_00 through Screen_09 plus Screen_Summer, eleven in all, matching the names
        // ScreenMove activates.
        foreach (string s in Enumerable.Range(0, 10).Select(i => i.ToString("00")).Append("Summer"))
        {
            mana.screen.screens.Add(NewObject("Screen_" + s));
        }
        // The first two names are the ones OnCommonSerif and OnStageSerif look up for this stage
        // number.
        foreach (string ev in new[] { "共通セリフ", "ステージ" + num + "セリフ", "アイテムゲット時St" + num })
        {
            var text_event = new TextEvent { event_name = ev, name = ev };
            // Each event gets 24 lines whose text is the event name and index, so the state shows
            // which line a stage asked for. An index of 24 or more makes TextShow warn and return.
            for (int i = 0; i < 24; i++) { text_event.parameters.Add(new TextParameter { text = ev + " " + i, tags = new List<TextTag>() }); }
            mana.text.events.Add(text_event);
        }
    }

    /// <summary>
    /// "Manager06.st06tween.door1.PlayForward" reads field st06tween of the Manager06 root, then
    /// its door1 field, then binds PlayForward. The field values are read once, here, at wiring.
    /// </summary>
    void Wire(string from, string to)
    {
        string[] f = from.Split('.');
        // The event field must hold a UnityEvent, which Make created for it.
        var ev = (UnityEvent)Field(roots.First(r => r.GetType().Name == f[0]), f[1]);
        string[] path = to.Split('.');
        object target = roots.First(r => r.GetType().Name == path[0]);
        for (int i = 1; i < path.Length - 1; i++) { target = Field(target, path[i]); }
        // With Type.EmptyTypes only a public parameterless method is found.
        MethodInfo method = target.GetType().GetMethod(path[path.Length - 1], Type.EmptyTypes);
        // The listener invokes by reflection, so a failing target arrives wrapped in
        // TargetInvocationException.
        ev.AddListener(() => method.Invoke(target, null));
    }

    /// <summary>
    /// Without DeclaredOnly, public fields of base classes are found, but private ones declared in
    /// a base class are not.
    /// </summary>
    static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    /// <summary>
    /// Runs frames until no coroutine is left, one at least and ten seconds at most.
    /// </summary>
    public void Settle()
    {
        // At least one frame runs even when nothing is running, and at most ten seconds of game
        // time pass. For example, Start's one-second FadeIn ends after about a second of frames.
        float end = Time.time + 10f;
        do { Engine.Step(); } while (Time.time < end && Engine.Running > 0);
        Report();
    }

    /// <summary>
    /// One command: Type.Method [arg], tap NAME, select ITEM, back or wait SECONDS; # starts a comment.
    /// </summary>
    public void Run(string line)
    {
        if (line.Trim() == string.Empty || line.StartsWith("#")) { return; }
        Console.WriteLine("> " + line);
        // "Manager02.OnScrTapMove 3" splits into the command word and the argument "3"; anything
        // after the first space stays one argument, spaces included.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            if (words.Length == 0) { return; }
            else if (words[0] == "wait") { Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); }
            else if (words[0] == "tap") { Tap(arg); }
            else if (words[0] == "select") { Select(arg); }
            else if (words[0] == "back" && arg == null) { Back(); }
            else if (words[0].Contains('.') && words[0].Split('.').Length == 2) { Call(words[0].Split('.')[0], words[0].Split('.')[1], arg); }
            else { throw new ArgumentException("unknown command: " + line); }
            // The frame the press falls in goes on, so Update sees what it changed.
            if (words[0] != "wait" && words[0] != "tap") { Engine.Step(); }
        }
        catch (Exception e)
        {
            // Reflected calls wrap the game's exception, so the inner one is printed.
            Exception inner = e is TargetInvocationException ? e.InnerException : e;
            // Argument and format errors are the host's own messages or unparsable numbers, so
            // they print bare; anything else shows its type.
            Console.WriteLine("  ERROR " + (inner is ArgumentException || inner is FormatException ? "" : inner.GetType().Name + ": ") + inner.Message);
        }
        // The report runs after a failure too, so whatever changed before the exception is still
        // printed.
        Report();
    }

    void Tap(string name)
    {
        GameObject obj = objects.Find(o => o.name == name) ?? throw new ArgumentException("no collider " + name);
        // A 2D collider is preferred over a 3D one on the same object.
        Input.Tap((Component)obj.GetComponent<Collider2D>() ?? obj.GetComponent<Collider>() ?? throw new ArgumentException("no collider " + name));
        // One frame runs here, so GameManager.Update can read the press; Run adds no frame of its
        // own after a tap.
        Engine.Step();
    }

    void Select(string item)
    {
        // Only held items may be named. ItemSelect on a selected item unselects it, so selecting
        // the same item twice leaves nothing selected.
        if (mana == null || !mana.item.box_state.Contains(item)) { throw new ArgumentException("item not held: " + item); }
        mana.ItemSelect(item);
    }

    void Back()
    {
        // Back is allowed only as a player could press it: the action bar, which Start hides, and
        // the back button, which UpscreenShow shows, must both be active.
        if (mana == null || !mana.ui.tool.action.obj.activeSelf || !mana.ui.tool.action.btn_back.activeSelf)
        {
            throw new ArgumentException("the back button is hidden");
        }
        mana.BackBtnAction();
    }

    void Call(string type, string method_name, string arg)
    {
        // The type name must match a root's own type exactly; base-class names do not match.
        MonoBehaviour root = roots.Find(r => r.GetType().Name == type) ?? throw new ArgumentException("no " + type + " in this scene");
        int count = arg == null ? 0 : 1;
        // A parameter with a default may be left out, as a scene button leaves it.
        MethodInfo method = root.GetType().GetMethods().FirstOrDefault(m => m.Name == method_name && m.GetParameters().Length >= count && m.GetParameters().Skip(count).All(p => p.HasDefaultValue))
            ?? throw new ArgumentException("no public method " + type + "." + method_name + (arg == null ? "()" : "(arg)"));
        // "3" for an int parameter becomes 3 through ChangeType; "x" throws FormatException, which
        // Run prints bare.
        object[] args = method.GetParameters().Select((p, i) => i < count ? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        method.Invoke(root, args);
    }

    string State()
    {
        var lines = new List<string>();
        if (mana != null)
        {
            // The line shows the label only while the text window is active, so a closed window
            // reads as empty.
            lines.Add("text: " + (mana.text.window.activeSelf ? mana.text.label.text : ""));
            lines.Add("now_up: " + mana.up_screen.now_up);
            lines.Add("screen: " + mana.screen.now_screen);
            lines.Add("box_state: " + string.Join(", ", mana.item.box_state));
            lines.Add("item_state: " + string.Join(", ", mana.item.item_state));
        }
        // Labels other than the text window's own, in creation order, since that one is already
        // the text line.
        lines.AddRange(labels.Where(l => l != mana?.text.label).Select(l => "label " + l.name + ": " + l.text));
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Prints the state lines that changed since the last report.
    /// </summary>
    void Report()
    {
        string now = State();
        string[] before = last.Split('\n');
        // A line prints when it appears nowhere in the previous snapshot. Each line carries its
        // own prefix, so a changed value prints with its new text, and a line that did not change
        // stays silent.
        foreach (string l in now.Split('\n').Where(l => !before.Contains(l))) { Console.WriteLine("  " + l); }
        last = now;
    }
}
