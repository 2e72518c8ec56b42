using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene table: what Unity's scene files would hold. Each scene has its script and a list of
/// entries separated by ';':
///   -name              starts hidden          !name   a button that starts not interactable
///   ~name              its collider starts disabled
///   #name              a prefab, kept out of the scene (with a sprite)
///   parent/name        a child of parent      name@x,y   a sprite standing at x, y
///   name+Type          with that component    name=text  with a Text showing text
///   name>Method(arg)   a button calling the script's Method (* passes the button; @Scene loads it)
///   field[]=a,b        the script's array field holds those objects
/// Every scene also has a camera, the hint "Arrow", the particles "Hit", the sounds and the ads
/// manager. A script's public fields get the objects named after them, made where the table has none.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order gives each scene its index: MainMenu is 0 and Chocolate is 12. The VendingMenu row
    /// computes its SelectOptioin arguments from this array, so they follow any reordering.
    /// </summary>
    public static readonly string[] BuildList =
    {
        "MainMenu", "Selection", "AtmLogin", "AtmOptions", "Withdrawal", "FastCash", "BillsMenu", "FundsTransfer",
        "BalanceInquiry", "MiniStatement", "PinChange", "VendingMenu", "Chocolate", "IceCream", "Food",
    };

    /// <summary>
    /// Every row gets these entries first. Register also adds an entry that makes an object named
    /// after the row's script, carrying that script.
    /// </summary>
    const string Common = "Main Camera+Camera; Arrow@0,0; Hit+ParticleSystem; AudioScript+AudioScript; TsAdsManager+TsAdsManager";
    const string Dialogs = "-exitDialogPanel; -privacyBtnCheck; -loadingScreen; -PrivacyBox";
    const string TwoFields = "-padButton; -pinTxt; -pinTxt2; -hidden1; -hidden2; -Next>nextScene";
    /// <summary>
    /// The ~RePin entry must come after the entry that gives RePin its BoxCollider2D, because the
    /// '~' flag only reads an existing collider with GetComponent.
    /// </summary>
    const string PinFields = "newPin@-0.75,-0.22+BoxCollider2D+pinchangerCollider; RePin@-0.75,-0.97+BoxCollider2D+pinchangerCollider; ~RePin";
    /// <summary>
    /// "Canvas (1)/image" makes a hidden child named "image". ShowImage's public field image is
    /// then filled with that same object by name.
    /// </summary>
    const string Statement = "-Next>nextScene; -slip; -info=Printing...; balanceTxt; Canvas (1)+ShowImage; -Canvas (1)/image";

    /// <summary>
    /// Emits ten entries such as "padButton/3&gt;EnterPin(3); ", then the array of those digit
    /// objects and the Clear, Cancel and Enter buttons. enterFlags goes in front of Enter's path,
    /// so passing "!" makes Enter start not interactable.
    /// </summary>
    static string Pad(string enterFlags) =>
        string.Concat(Enumerable.Range(0, 10).Select(i => $"padButton/{i}>EnterPin({i}); ")) +
        $"ArrayOfPadButtons[]=0,1,2,3,4,5,6,7,8,9; padButton/Clear>clear; padButton/Cancel>Cancel; {enterFlags}padButton/Enter>Enter; ";

    static string Vending()
    {
        // Letter varies slowest, giving A1, A2, A3, B1 … C3 (nine names).
        var items = from letter in "ABC" from number in "123" select $"{letter}{number}";
        // Item i is placed at x = i/3 - 1.5 (integer division) and y = 2.5 - i%3. For example, B2
        // (i = 4) stands at x = 1 - 1.5 = -0.5 and y = 2.5 - 1 = 1.5.
        return "Coin>Coin; #coin@2.82,3.57; hider; -screenFader; glow@7.53,0.4893466; -FinalButtons; FinalButtons/Home>mainMenu; " +
            "FinalButtons/Restart>Restart; FinalButtons/Rate>Rate; moneyTxt=0; -Next>nextScene; Ok>Ok; A>Press(*); B>Press(*); " +
            "C>Press(*); 1>PressInt(*); 2>PressInt(*); 3>PressInt(*); charButtons[]=A,B,C; intButtons[]=1,2,3; items[]=" +
            string.Join(",", items) + "; " + string.Join("; ", items.Select((item, i) => $"#{item}@{i / 3 - 1.5},{2.5 - i % 3}"));
    }

    /// <summary>
    /// Maps each scene name to the type name of its controller script and its entry list.
    /// </summary>
    static readonly Dictionary<string, (string script, string table)> Table = new Dictionary<string, (string, string)>
    {
        ["MainMenu"] = ("finalControoler", Dialogs + "; Play>Play; PrivacyBtn>privacyBtn; privacyBtnCheck/Ok>okBtn; " +
            "exitDialogPanel/Yes>YesQuit; exitDialogPanel/No>NoQuit; Rate>Rate"),
        ["Selection"] = ("selectionController", "Atm>Play(0); !DinnerWare>Play(1); lockButton; -loadingScreen"),
        ["AtmLogin"] = ("login", Pad("") + "-padButton; -pinTxt; -hint=Your PIN is 1111; -hintChanged; " +
            "hintChanged/pinCodeTxtHint=Your PIN is ; -Next>nextScene; -error=Wrong PIN; " +
            "atm_card@2.123,-3.27+BoxCollider2D+atm_pin_drag+pinCollision; atm_card/cardTip@2.123,-2.9; card_slot@2.0,-0.3+BoxCollider2D"),
        ["AtmOptions"] = ("finalControoler", Dialogs + "; Withdrawal>@Withdrawal; FastCash>@FastCash; BillsMenu>@BillsMenu; " +
            "FundsTransfer>@FundsTransfer; BalanceInquiry>@BalanceInquiry; MiniStatement>@MiniStatement; PinChange>@PinChange; Home>mainMenu"),
        ["Withdrawal"] = ("withDrawlController", Pad("") + "-hint=Type a multiple of 50, up to 50000; #oneHundred; #fifty; " +
            "-textLid; -slip; -Next>nextScene"),
        ["FastCash"] = ("fastCashController", "padButton/250>EnterPin(250); padButton/500>EnterPin(500); padButton/1000>EnterPin(1000); " +
            "padButton/2500>EnterPin(2500); padButton/5000>EnterPin(5000); padButton/Clear>clear; padButton/Cancel>Cancel; -hint; " +
            "#oneHundred; #fifty; -textLid; -slip; -Next>nextScene"),
        ["BillsMenu"] = ("billController", Pad("!") + TwoFields + "; " + PinFields + "; ~newPin; -slip; -hint=Processing...; " +
            "optionButttons/Bill0>MenueButton(0); optionButttons/Bill1>MenueButton(1); optionButttons/Bill2>MenueButton(2); " +
            "optionButttons/Bill3>MenueButton(3); -amountField; -amountTxt; -accountField; -accountTxt; -invalidAmount=Invalid amount; " +
            "-invalidAccountNumber=Invalid account number; arrayOfBill[]=bill0,bill1,bill2,bill3; -bill0=Account 1243, amount 100; " +
            "-bill1=Account 2000, amount 150; -bill2=Account 2500, amount 200; -bill3=Account 3000, amount 300"),
        ["FundsTransfer"] = ("fundsController", Pad("!") + TwoFields + "; " + PinFields + "; -slip; -hint=Processing...; -rateUsBox=Please rate us"),
        ["BalanceInquiry"] = ("miniControllerr", Statement),
        ["MiniStatement"] = ("miniControllerr", Statement),
        ["PinChange"] = ("pinChangerController", Pad("!") + TwoFields + "; " + PinFields + "; -hint=The two PINs differ"),
        ["VendingMenu"] = ("vendingMenuController", $"Machine0>SelectOptioin({Array.IndexOf(BuildList, "Chocolate")}); " +
            $"!Machine1>SelectOptioin({Array.IndexOf(BuildList, "IceCream")}); !Machine2>SelectOptioin({Array.IndexOf(BuildList, "Food")}); " +
            "vendingButtons[]=Machine0,Machine1,Machine2"),
        ["Chocolate"] = ("vendingController", Vending()),
        ["IceCream"] = ("vendingController", Vending()),
        ["Food"] = ("vendingController", Vending()),
    };

    /// <summary>Set by the script as it runs, not by the scene.</summary>
    static readonly HashSet<string> RuntimeFields = new HashSet<string> { "tempObj" };
    /// <summary>
    /// Maps a field name to the object it is filled with. A field nextButton gets the object
    /// "Next", which the rows wire to nextScene.
    /// </summary>
    static readonly Dictionary<string, string> Aliases = new Dictionary<string, string> { ["nextButton"] = "Next", ["nextbutton"] = "Next", ["enterButton"] = "Enter" };
    static readonly Regex Entry = new Regex(@"^(?<flags>[-!~#]*)(?<path>[^@+>=]+?)(@(?<x>[-\d.]+),(?<y>[-\d.]+))?(?<types>(\+\w+)*)(>(?<call>@?\w+)(\((?<arg>[^)]*)\))?)?(=(?<text>.*))?$");

    public static void Register()
    {
        // Makes float.Parse below read "2.123" with a dot as the decimal separator, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Scenes.Clear();
        // Each builder captures its own row; the tables are only parsed when the engine loads that
        // scene.
        foreach (var scene in Table)
            Engine.Scenes[scene.Key] = () => Build(scene.Value.script, Common + "; " + scene.Value.script + "+" + scene.Value.script + "; " + scene.Value.table);
        Engine.BuildList.Clear();
        Engine.BuildList.AddRange(BuildList);
    }

    /// <summary>
    /// Searches the game's assembly before UnityEngine's by simple type name. First throws if no
    /// type has the name.
    /// </summary>
    static Type Find(string name) =>
        new[] { typeof(login).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).First(t => t.Name == name);

    /// <summary>The object's component of that type, added if it has none.</summary>
    static Component Add(GameObject obj, Type type) => obj.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType)
        ?? (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(obj, null);

    /// <summary>
    /// Gets the component of type T, adding one if missing. For example, an entry with a call makes
    /// the object a Button even if no "+Button" was written.
    /// </summary>
    static T Need<T>(GameObject obj) where T : Component => (T)Add(obj, typeof(T));

    static void Build(string scriptName, string table)
    {
        // Scene-local state: objects by name, array fields by name, and work deferred until every
        // entry is read.
        var made = new Dictionary<string, GameObject>();
        var arrays = new Dictionary<string, GameObject[]>();
        var hidden = new List<GameObject>();
        var prefabs = new List<GameObject>();
        var wiring = new List<(Button button, string call, string arg)>();
        // The first mention of a name creates the object. So "padButton/0" and the 0 in
        // ArrayOfPadButtons[]=0,… are one object, whichever entry comes first.
        GameObject Get(string name) => made.TryGetValue(name, out GameObject obj) ? obj : made[name] = new GameObject(name);

        foreach (string item in table.Split(';').Select(s => s.TrimStart()).Where(s => s != string.Empty))
        {
            // Checked before the regex, because "field[]=a,b" would otherwise match as an object
            // named "field[]" with text "a,b".
            if (item.Contains("[]="))
            {
                string[] parts = item.Split("[]=");
                arrays[parts[0]] = parts[1].Split(',').Select(Get).ToArray();
                continue;
            }
            Match m = Entry.Match(item);
            string path = m.Groups["path"].Value, flags = m.Groups["flags"].Value;
            // The text before the last '/' is taken as one parent name. "Canvas (1)/image" parents
            // image under "Canvas (1)". A path without '/' gets no parent.
            int slash = path.LastIndexOf('/');
            GameObject obj = Get(path.Substring(slash + 1));
            if (slash > 0) obj.transform.parent = Get(path.Substring(0, slash)).transform;
            // A prefab gets a sprite even without a position, as "#oneHundred" does.
            if (m.Groups["x"].Success || flags.Contains('#'))
            {
                Need<SpriteRenderer>(obj);
                if (m.Groups["x"].Success)
                    obj.transform.position = new Vector3(float.Parse(m.Groups["x"].Value), float.Parse(m.Groups["y"].Value), 0);
            }
            // Add reuses a component the object already has, so naming a type twice adds it once.
            foreach (string type in m.Groups["types"].Value.Split('+', StringSplitOptions.RemoveEmptyEntries))
                Add(obj, Find(type));
            if (m.Groups["text"].Success) Need<Text>(obj).text = m.Groups["text"].Value;
            // Only recorded here; the listener is added after all objects and the controller
            // exist.
            if (m.Groups["call"].Success) wiring.Add((Need<Button>(obj), m.Groups["call"].Value, m.Groups["arg"].Value));
            // Adds a Button if the entry had none.
            if (flags.Contains('!')) Need<Button>(obj).interactable = false;
            if (flags.Contains('~')) obj.GetComponent<BoxCollider2D>().enabled = false;
            if (flags.Contains('-')) hidden.Add(obj);
            if (flags.Contains('#')) prefabs.Add(obj);
        }

        // ToList fixes the set of scripts first, so components added while fields are filled are
        // not visited.
        foreach (MonoBehaviour script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Assembly == typeof(login).Assembly).ToList())
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // Fields that already hold a value keep it, and tempObj is left for the script to
                // set.
                if (field.GetValue(script) != null || RuntimeFields.Contains(field.Name)) continue;
                string name = Aliases.TryGetValue(field.Name, out string alias) ? alias : field.Name;
                // A missing object is made on the spot, so every GameObject field ends up
                // non-null. An array field with no "[]=" entry gets an empty array.
                if (field.FieldType == typeof(GameObject)) field.SetValue(script, Get(name));
                else if (field.FieldType == typeof(GameObject[])) field.SetValue(script, arrays.TryGetValue(name, out GameObject[] objs) ? objs : new GameObject[0]);
                else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = name });
                else if (typeof(Component).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(Transform))
                {
                    // Transform is excluded above; other component fields get that component on
                    // the object of the same name, added if absent.
                    Component component = Add(Get(name), field.FieldType);
                    // The loading bars run to 10.
                    if (component is Slider slider) slider.maxValue = 10;
                    field.SetValue(script, component);
                }
            }

        // These run during the build, before the engine sends Awake and Start to the new scene, so
        // the manager reads these ids from its first message on.
        TsAdsManager ads = GameObject.Find("TsAdsManager").GetComponent<TsAdsManager>();
        ads.PSUnityID = "unity-game-id";
        ads.PSVungleAd = "vungle-app-id";
        ads.PSPlacementID = "vungle-placement";
        ads.GooglePackage = "com.example.atmgame";

        // The object named after the script carries only that script, so its first MonoBehaviour
        // is the controller.
        Component controller = GameObject.Find(scriptName).GetComponent<MonoBehaviour>();
        foreach (var (button, call, arg) in wiring)
        {
            // "Withdrawal>@Withdrawal" loads that scene without calling the controller.
            if (call.StartsWith("@"))
            {
                button.onClick.AddListener(() => Application.LoadLevel(call.Substring(1)));
                continue;
            }
            // Only the first parameter decides the argument. A Button parameter gets the pressed
            // button, whatever "(*)" says. An int gets the parsed text ("EnterPin(3)" passes 3).
            // Any other parameter gets the raw string.
            MethodInfo method = controller.GetType().GetMethod(call);
            Type parameter = method.GetParameters().FirstOrDefault()?.ParameterType;
            object[] args = parameter == null ? new object[0]
                : new[] { parameter == typeof(Button) ? button : parameter == typeof(int) ? int.Parse(arg) : (object)arg };
            button.onClick.AddListener(() =>
            {
                // An exception inside the controller method is logged, so a click never throws
                // back into the host.
                try { method.Invoke(controller, args); }
                catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            });
        }
        // Hidden objects are inactive when the engine then sends Awake, so they get none until
        // shown.
        foreach (GameObject obj in hidden) obj.SetActive(false);
        // Runs last, after arrays and fields already hold the prefabs.
        foreach (GameObject obj in prefabs) Engine.KeepOutOfScene(obj);
    }
}
