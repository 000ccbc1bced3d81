// Plays the engine's part: builds the scene that the editor would hold and runs frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The optional first argument sets how many blank screenshots the menu gets, 3 if none is given;
// int.Parse throws on anything that is not an integer.
Scene scene = new Scene(args.Length > 0 ? int.Parse(args[0]) : 3);
Console.WriteLine(scene);
// Reads commands until input ends, when ReadLine returns null, and prints either the status line
// or the help text for each command.
for (string line; (line = Console.ReadLine()) != null;) {
    Console.WriteLine(scene.f_Run(line.Trim()));
}

public class Scene {
    Image h_Back = new GameObject("Back").AddComponent<Image>();
    GameObject h_LoadingCaption = new GameObject("LoadingCaption");
    Text h_PressText = new GameObject("PressText").AddComponent<Text>();
    Button h_PressButton;
    Text h_CaptionSearch = new GameObject("CaptionSearch").AddComponent<Text>();
    GameObject h_PlayButton = new GameObject("PlayButton");
    Image h_Back1 = new GameObject("Back1").AddComponent<Image>();
    LS m_LS;
    C_Menu m_Menu;

    // Builds the screen with count blank screenshots and runs its first frame.
    public Scene(int count) {
        h_LoadingCaption.AddComponent<Loading>().h_trans_Loading = h_LoadingCaption.transform;
        h_PressText.color = new Color(1f, 1f, 1f, 0f);
        // The button shares the prompt text's object, so hiding that object hides both; the "tap"
        // case checks both the object and interactable.
        h_PressButton = h_PressText.gameObject.AddComponent<Button>();
        h_PressButton.interactable = false;
        h_CaptionSearch.gameObject.SetActive(false);
        // Both start hidden, so "cancel" is refused until the backdrop object is shown.
        h_Back1.gameObject.SetActive(false);

        GameObject screen = new GameObject("Screen");
        m_LS = screen.AddComponent<LS>();
        m_LS.h_uii_Back = h_Back;
        m_LS.obj_LoadingCaption = h_LoadingCaption;
        m_LS.h_uit_LoadingText = h_PressText;
        // Both behaviours sit on one object and are registered with Engine in the order added,
        // which is the order their Awake, Start and Update run.
        m_Menu = screen.AddComponent<C_Menu>();
        // Private [SerializeField] fields, filled as the engine's loader does.
        f_Set("h_t_CaptionSearch", h_CaptionSearch.gameObject);
        f_Set("h_Button", h_PlayButton);
        f_Set("h_Back1", h_Back1.gameObject);
        // Sprites are named ScreenShot0 up to ScreenShot(count-1), so the status line shows which
        // one is current; a count of 0 gives an empty array.
        f_Set("m_sprite_ScreenShots", Enumerable.Range(0, count).Select(i => new Sprite { name = "ScreenShot" + i }).ToArray());
        screen.AddComponent<GASendHit>();
        // This first frame runs Awake, then Start, on the three behaviours of the active Screen
        // object, then their Update.
        Engine.Tick(1 / 60f);
    }

    /// <summary>
    /// GetField returns null for an unknown name, so a misspelt field throws here; SetValue throws
    /// if the value's type does not fit the field.
    /// </summary>
    void f_Set(string field, object value) => typeof(C_Menu).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_Menu, value);

    // Passes a press on only where the engine's UI would let it through, then runs one frame.
    public string f_Run(string command) {
        // Only the first word picks the case, and cases are tested in order, so a refused press
        // falls through to the "tap", "play" or "cancel" case below.
        switch (command.Split(' ')[0]) {
            // command[4..] keeps the text after "wait", leading space included, which parsing
            // allows; a bare "wait" fails to parse and gets the help text.
            case "wait" when float.TryParse(command[4..], CultureInfo.InvariantCulture, out float seconds):
                // Together with the frame below, this runs ceil(seconds × 60) frames: "wait 1"
                // runs 59 frames here plus 1 after, and "wait 0" runs only the final frame.
                for (int i = 1; i < seconds * 60; i++) {
                    Engine.Tick(1 / 60f);
                }
                break;
            case "tap" when h_PressText.gameObject.activeSelf && h_PressButton.interactable:
                m_LS.f_PressText();
                break;
            case "play" when h_PlayButton.activeSelf:
                m_Menu.f_OnPlayPress();
                break;
            case "cancel" when h_Back1.gameObject.activeSelf:
                m_Menu.f_OnCancelPress();
                break;
            // A refused press calls nothing but still advances one frame.
            case "tap" or "play" or "cancel":
                break;
            case "offline" or "online":
                Application.internetReachability = command == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                break;
            default:
                return "commands: wait S, tap, play, cancel, offline, online";
        }
        // Each recognised command ends with one frame, so the returned status already shows that
        // command's effect.
        Engine.Tick(1 / 60f);
        return ToString();
    }

    /// <summary>
    /// Invariant culture keeps a dot as the decimal sign in any locale, as the tests match these
    /// fields verbatim; an unset sprite prints nothing after the slash.
    /// </summary>
    public override string ToString() => string.Create(CultureInfo.InvariantCulture,
        $"t={Time.time:0.00} spinner={h_LoadingCaption.transform.eulerAngles.z:0.0} loading={h_LoadingCaption.activeSelf} " +
        $"prompt={h_PressText.gameObject.activeSelf}/{h_PressText.color.a:0.00}/{h_PressButton.interactable} " +
        $"back={h_Back.color.a:0.00}/{h_Back.enabled} play={h_PlayButton.activeSelf} " +
        $"caption={h_CaptionSearch.gameObject.activeSelf}/{h_CaptionSearch.text} background={h_Back1.gameObject.activeSelf}/{h_Back1.sprite?.name}");
}
