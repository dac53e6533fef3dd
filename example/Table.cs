// The scene and the engine's part in it: the objects that the scene holds, joined to the scripts' public
// fields by their names, and the clicks that reach a handler only while its button can be clicked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds each scene object as a public field; the constructor hands them to the scripts by name,
/// Command turns a typed line into a click, a slider move or a clock step, and ToString prints the
/// state.
/// </summary>
public class Table
{
    public AnteButtonScript anteButtonScript = new AnteButtonScript();
    public AnteSliderAnimationScript anteSliderAnimationScript = new AnteSliderAnimationScript();
    public BetScript betScript = new BetScript();
    public PassScript passScript = new PassScript();
    public SwapScript swapScript = new SwapScript();
    public SwapAllScript swapAllScript = new SwapAllScript();
    public CloseScript closeScript = new CloseScript();
    /// <summary>
    /// Reached by the scripts as cardChoise1 to cardChoise5, since the constructor trims the
    /// trailing s of an array field's name and adds a one-based index.
    /// </summary>
    public CardChoise[] cardChoises = Five<CardChoise>();

    public Text balanceText = new Text { text = "1000" };
    public Text anteCurrentValueText = new Text { text = "10" };
    public Slider anteSlider = new Slider();
    public Button anteButton = new Button(), swapButton = new Button(), swapAllButton = new Button(), passButton = new Button(), betButton = new Button(), exitButton = new Button();
    public Button[] choiceButtons = Five<Button>();
    public GameObject mainGameButtons = new GameObject(), startGameButtons = new GameObject(), dillerHandObject = new GameObject(), playerHandObject = new GameObject();
    public SpriteRenderer[] playerHandRenders = Five<SpriteRenderer>(), dillerHandRenders = Five<SpriteRenderer>(), counters = Five<SpriteRenderer>();
    public Text winText = new Text(), loseText = new Text();
    public Sprite startSpritePlayer = new Sprite { name = "back" }, startSpriteDiller = new Sprite { name = "back" };

    /// <summary>
    /// Command text to its button, whether that button also needs mainGameButtons shown, and the
    /// handler to run.
    /// </summary>
    Dictionary<string, (Button button, bool inMainGameButtons, Action click)> clicks;

    public Table()
    {
        // Every field above by its name, an array's items as name1..name5 (choiceButtons: choiceButton1..5).
        var scene = new Dictionary<string, object>();
        // GetFields with no flags returns only public fields, so the private clicks map, still
        // null here, never enters the scene.
        foreach (FieldInfo field in GetType().GetFields())
        {
            if (field.GetValue(this) is Array items)
                for (int i = 0; i < items.Length; i++) scene[field.Name.TrimEnd('s') + (i + 1)] = items.GetValue(i);
            else scene[field.Name] = field.GetValue(this);
        }
        // Suit Hearts and rank 10 give the key cardHearts10 and the sprite name 10-hearts, the
        // form the tests read back.
        foreach (string suit in new[] { "Spades", "Hearts", "Diamonds", "Clubs" })
            foreach (string rank in new[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" })
                scene["card" + suit + rank] = new Sprite { name = rank + "-" + suit.ToLower() };

        // A script field is set only when a scene key has its exact name and the value fits its
        // type; every other field keeps the value the script gave it.
        var scripts = new MonoBehaviour[] { anteButtonScript, anteSliderAnimationScript, betScript, passScript, swapScript, swapAllScript, closeScript };
        foreach (MonoBehaviour script in scripts.Concat(cardChoises))
            foreach (FieldInfo field in script.GetType().GetFields())
                if (scene.TryGetValue(field.Name, out object value) && field.FieldType.IsInstanceOfType(value))
                    field.SetValue(script, value);
        // No scene key is the bare name dillerHandRender, so this field is set here, after the
        // loop, to the fifth dealer renderer.
        anteButtonScript.dillerHandRender = dillerHandRenders[4];
        // The slider raises this only when its value actually changes, so typing the same position
        // twice redraws nothing.
        anteSlider.onValueChanged = value => anteSliderAnimationScript.ShowAnteValue();

        // Hiding mainGameButtons makes swap, swapall, pass and bet unclickable through CanClick,
        // although their own buttons stay interactable.
        mainGameButtons.SetActive(false);
        winText.gameObject.SetActive(false);
        loseText.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            // The name myCounter matches no scene key, so each choice gets the counter of the same
            // index here.
            cardChoises[i].myCounter = counters[i];
            counters[i].gameObject.SetActive(false);
            // So card N does nothing until something turns these buttons on.
            choiceButtons[i].interactable = false;
            playerHandRenders[i].sprite = startSpritePlayer;
            dillerHandRenders[i].sprite = startSpriteDiller;
        }

        clicks = new Dictionary<string, (Button, bool, Action)>
        {
            // Ante and exit are gated only by their own button; the four main-game commands are
            // also gated by mainGameButtons.
            ["ante"] = (anteButton, false, anteButtonScript.Ante),
            ["swap"] = (swapButton, true, swapScript.Swap),
            ["swapall"] = (swapAllButton, true, swapAllScript.OnClick),
            ["pass"] = (passButton, true, passScript.Pass),
            ["bet"] = (betButton, true, betScript.Bet),
            ["exit"] = (exitButton, false, closeScript.Exit),
        };
        for (int i = 0; i < 5; i++) clicks["card " + (i + 1)] = (choiceButtons[i], false, cardChoises[i].OnMouseDown);
    }

    static T[] Five<T>() where T : new()
    {
        return new[] { new T(), new T(), new T(), new T(), new T() };
    }

    bool CanClick(string name)
    {
        // Throws for an unknown name, so callers pass only keys of clicks; bet with an
        // interactable button but hidden mainGameButtons gives false.
        var (button, inMainGameButtons, _) = clicks[name];
        return button.interactable && (!inMainGameButtons || mainGameButtons.activeSelf);
    }

    // Runs one typed command; false when it is none of them.
    public bool Command(string line)
    {
        // Splitting drops empty pieces and the join puts single spaces back, so "  card   3 "
        // reads as card 3.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = string.Join(" ", words);
        if (clicks.ContainsKey(command))
        {
            // A known command that cannot be clicked is ignored yet still returns true, as a click
            // on a disabled button would be.
            if (CanClick(command)) clicks[command].click();
        }
        else if (words.Length == 2 && words[0] == "slider" && int.TryParse(words[1], out int position) && position >= 0 && position <= 3)
        {
            // The range 0 to 3 is checked before the slider's lock, so slider 4 returns false
            // while slider 2 on a locked slider returns true and changes nothing.
            if (anteSlider.interactable) anteSlider.value = position;
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            MonoBehaviour.AdvanceClock(seconds);
        else return false;
        return true;
    }

    public override string ToString()
    {
        string chosen = string.Join(" ", Enumerable.Range(1, 5).Where(n => counters[n - 1].gameObject.activeSelf));
        string shown = (winText.gameObject.activeSelf ? "\nwin" : "") + (loseText.gameObject.activeSelf ? "\nlose" : "");
        string clickable = string.Join(", ", (anteSlider.interactable ? new[] { "slider" } : new string[0]).Concat(clicks.Keys.Where(CanClick)));
        return $"balance {balanceText.text}, ante {anteCurrentValueText.text}\n"
            + $"dealer: {string.Join(" ", dillerHandRenders.Select(render => render.sprite.name))}\n"
            + $"player: {string.Join(" ", playerHandRenders.Select(render => render.sprite.name))}\n"
            + $"chosen: {(chosen == "" ? "none" : chosen)}{shown}\ncan click: {clickable}";
    }
}
