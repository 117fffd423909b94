using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh start of the host, as a new run of the program would: the game's
/// static state set back to its initial values, the loop, scenes and prefs new, and the output
/// captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> initial = typeof(StaticVariables).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsInitOnly && !f.IsLiteral)
        .Select(f => (f, Copy(f.GetValue(null)))).ToList();

    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly Host host;

    protected GameTest()
    {
        Console.SetOut(output);
        foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
        host = new Host();
    }

    public void Dispose() => Console.SetOut(console);

    static object Copy(object value) => value is Array array ? array.Clone() : value;

    protected string Printed => output.ToString();

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) host.Exec(command);
    }

    protected static GameObject Obj(string name) => Engine.FindAny(name);
    protected static Image Img(string name) => Obj(name).GetComponent<Image>();
    protected static string Txt(string name) => Obj(name).GetComponent<Text>().text;
    protected static Vector3 Pos(string name) => Obj(name).transform.localPosition;

    /// <summary>
    /// Swipes left, hides and shows the menu mid-slide, and swipes left again once the slide is
    /// over.
    /// </summary>
    protected void SwipeLeftHidingTheMenuMidSlide(string menu, string slide)
    {
        Run("swipe Left");
        Obj(menu).SetActive(false);
        Obj(menu).SetActive(true);
        Run(slide, "swipe Left", slide);
    }

    /// <summary>Opens a level with the tutorial done, from its task popup into play.</summary>
    protected void Play(int level)
    {
        PlayerPrefs.SetInt("isFirstTimeCount", 4);
        StaticVariables.LevelSelect = level;
        Run("load GamePlay", level == 1 ? "click SkipButton" : "wait 0.02", "click OKButton");
    }

    /// <summary>Waits for a customer to sit down and gives its seat.</summary>
    protected int Seated()
    {
        for (int i = 0; i < 500 && StaticVariables.CustomerRecipes.All(r => r == string.Empty); i++) Run("wait 0.02");
        return Array.FindIndex(StaticVariables.CustomerRecipes, r => r != string.Empty);
    }

    protected static IEnumerable<string> Codes(string recipe) => Regex.Matches(recipe, "[A-Z][0-9]+").Select(m => m.Value);

    /// <summary>Puts items in the tray by their codes, opening their lists as a player would.</summary>
    protected void Pick(params string[] codes)
    {
        foreach (var code in codes)
        {
            string n = code.Substring(1);
            switch (code[0])
            {
                case 'C': Run("click ConeIcon" + n); break;
                case 'I': Run(int.Parse(n) <= 6 ? "click Flavour1Button" : "click Flavour2Button", "click Flavour" + n); break;
                case 'L': Run("click Topping1Button", "click LiquidTopping" + n); break;
                case 'S': Run("click Topping2Button", "click SprinkesTopping" + n); break;
                case 'F': Run("click Topping3Button", "click FruitTopping" + n); break;
            }
        }
    }

    /// <summary>Serves the seated customer its own order and waits for its coin.</summary>
    protected GameObject ServeAndWaitForCoin()
    {
        Pick(Codes(StaticVariables.CustomerRecipes[Seated()]).ToArray());
        Run("click IceMakingButton", "wait 4.1");
        return GameObject.Find("CoinsPref(Clone)");
    }
}
