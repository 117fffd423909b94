/*
 * Checks the menu scenes, swipe pages and small helper scripts through the same command runner,
 * and checks the level data tables. The swipe tests compare panel x positions against page widths
 * and read which page dot is lit; setting swipePanelInt to 2 sends the same swipes to the store
 * panel. The last test walks every level's recipes and checks that each item code stays within
 * what that level unlocks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageAndScriptTests : GameTest
{
    static int[] LitDots(int count) => Enumerable.Range(1, count).Where(n => Img("Dot" + n).enabled).ToArray();

    [Fact]
    public void LevelPagesOpenOnTheSavedLevelAndSwipeOnePageAtATime()
    {
        // Saved level 35 opens on the fourth page: -1710 is three pages of 570.
        PlayerPrefs.SetInt("Level", 35);
        Run("load SelectionScene");
        Assert.Equal(-1710f, Pos("LevelsPanel").x);
        Assert.Equal(new[] { 4 }, LitDots(6));

        // A second swipe during a slide is ignored, so two quick swipes move only one page, to
        // -2280.
        Run("swipe Left", "swipe Left", "wait 0.4");
        Assert.Equal(-2280f, Pos("LevelsPanel").x, 2);
        Assert.Equal(new[] { 5 }, LitDots(6));
        Run("swipe Right", "wait 0.4");
        Assert.Equal(-1710f, Pos("LevelsPanel").x, 2);
        Assert.Equal(new[] { 4 }, LitDots(6));

        // Hiding the menu mid-slide does not stop the slide, which still reaches page 6 at -2850.
        SwipeLeftHidingTheMenuMidSlide("LevelSelection", "wait 0.4");
        Assert.Equal(-2850f, Pos("LevelsPanel").x, 2);
    }

    [Fact]
    public void LevelPagesStopAtTheFirstAndLastPage()
    {
        // There are six pages: x stays between 0 and -2850, and extra swipes past either end
        // change nothing.
        Run("load SelectionScene", "swipe Right", "wait 0.4");
        Assert.Equal(0f, Pos("LevelsPanel").x);
        Assert.Equal(new[] { 1 }, LitDots(6));
        for (int i = 0; i < 7; i++) Run("swipe Left", "wait 0.4");
        Assert.Equal(-570f * 5, Pos("LevelsPanel").x, 2);
        Assert.Equal(new[] { 6 }, LitDots(6));
    }

    [Fact]
    public void TheStorePanelMovesOnlyItsIndex()
    {
        // With swipePanelInt at 2, swipes move the store index instead of the level pages; the log
        // shows indexes 0 and 1 but never 2.
        StaticVariables.swipePanelInt = 2;
        Run("load SelectionScene", "swipe Left", "wait 0.4", "swipe Left", "wait 0.4", "swipe Left", "wait 0.4", "swipe Right");
        Assert.Contains("CurrIndStore : 0", Printed);
        Assert.Contains("CurrIndStore : 1", Printed);
        Assert.DoesNotContain("CurrIndStore : 2", Printed);
        Assert.Contains("currentIndexStore : 2", Printed);
        Assert.Equal(0f, Pos("LevelsPanel").x);
    }

    [Fact]
    public void JetSkiPagesShowTheirStatsAndPlayByTheUnlockRule()
    {
        // The second jet ski page sits at -10 and shows its stats; with default unlocks Play is
        // offered there but not on page 3.
        Run("load Swipe", "swipe Left", "wait 0.55");
        Assert.Equal(-10f, Pos("ButtonPanel").x, 2);
        Assert.True(Obj("JetSkiStats2").activeSelf && !Obj("JetSkiStats1").activeSelf);
        Assert.True(Obj("PlayButton").activeSelf);
        Run("swipe Left", "wait 0.55");
        Assert.False(Obj("PlayButton").activeSelf);

        // With five levels unlocked, reaching page 2 still offers Play even when the menu is
        // hidden mid-slide, and stores 2 in LoadJetSki.
        PlayerPrefs.SetInt("LevelsUnlocked", 5);
        Run("load Swipe");
        SwipeLeftHidingTheMenuMidSlide("JetSkiMenu", "wait 0.55");
        Assert.True(Obj("PlayButton").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("LoadJetSki"));
    }

    [Fact]
    public void PagesWithDotsMoveAndLightTheirDot()
    {
        // The lit dot uses the Dot-1 sprite; in store mode the DotStore images light instead, and
        // pages sit at -490.
        Run("load Swipe1", "swipe Left", "wait 0.35");
        Assert.Equal(-450f, Pos("ButtonPanel").x, 2);
        Assert.Equal("Dot-1", Img("Dot2").sprite.name);
        Assert.Equal("Dot", Img("Dot1").sprite.name);
        SwipeLeftHidingTheMenuMidSlide("Menu", "wait 0.35");
        Assert.Equal(-1350f, Pos("ButtonPanel").x, 2);

        StaticVariables.swipePanelInt = 2;
        Run("load Swipe1", "swipe Left", "wait 0.35");
        Assert.Equal(-490f, Pos("ButtonPanel").x, 2);
        Assert.Equal("Dot-1", Img("DotStore2").sprite.name);
        Assert.Equal("Dot", Img("DotStore1").sprite.name);
    }

    [Fact]
    public void PagesWithoutDotsMoveTheirPanel()
    {
        // Swiping left twice and right once leaves the panel one page over, at -450.
        Run("load Swipe2", "swipe Left", "wait 0.35", "swipe Left", "wait 0.35", "swipe Right", "wait 0.35");
        Assert.Equal(-450f, Pos("ButtonPanel").x, 2);
        SwipeLeftHidingTheMenuMidSlide("Menu", "wait 0.35");
        Assert.Equal(-1350f, Pos("ButtonPanel").x, 2);

        StaticVariables.swipePanelInt = 2;
        Run("load Swipe2", "swipe Left", "wait 0.35");
        Assert.Contains("CurrIndStore : 0", Printed);
        Assert.Equal(-490f, Pos("ButtonPanel").x, 2);
    }

    [Fact]
    public void TapColoursOnlyThePickedObject()
    {
        Run("load Tap", "tap Cube1");
        // Only the tapped object's material changes colour.
        Assert.NotEqual(Color.white, Obj("Cube1").GetComponent<Renderer>().material.color);
        Assert.Equal(Color.white, Obj("Cube2").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void ViewportCameraFollowsItsCorners()
    {
        Run("load UIViewport", "wait 0.02");
        var camera = Obj("ViewportCamera").GetComponent<Camera>();
        // The viewport rect and size follow the corner objects; moving TopLeft to (-4, 4) raises
        // the size to 0.7.
        Assert.Equal(new Rect(0.275f, 0.2f, 0.3375f, 0.5f), camera.rect);
        Assert.Equal(0.5f, camera.orthographicSize);
        Obj("TopLeft").transform.position = new Vector3(-4, 4, 0);
        Run("wait 0.02");
        Assert.Equal(0.7f, camera.orthographicSize, 4);
    }

    [Fact]
    public void SoundEffectsPlayOnlyWhileSoundIsOn()
    {
        // Setting Sound to 1 silences the effects.
        Run("click SoundEffects audioClipSound 2 0");
        Assert.Equal("Coin", Obj("SoundEffects").GetComponent<AudioSource>().clip.name);
        Assert.Contains("Sound: Coin", Printed);
        PlayerPrefs.SetInt("Sound", 1);
        Run("click SoundEffects audioClipSound 6 0");
        Assert.DoesNotContain("Sound: Recycle", Printed);
    }

    [Fact]
    public void SoundEffectsOutliveEverySceneLoad()
    {
        // The same SoundEffects object survives every scene load.
        var sounds = GameObject.Find("SoundEffects");
        foreach (var scene in new[] { "Scenes/Splash", "MainMenu", "SelectionScene", "GamePlay", "Tap" })
        {
            Run("load " + scene);
            Assert.Same(sounds, GameObject.Find("SoundEffects"));
        }
    }

    [Fact]
    public void EveryRecipeALevelOrdersCanBeMadeFromWhatItShows()
    {
        Assert.Equal("C1I1", StaticVariables.RecipeCode[0]);
        Assert.Equal(1, StaticVariables.LimitRecipeInLevels[0]);
        // Per level, each recipe it can order may only use items that level unlocks. limits is
        // indexed by the code letter's place in "CILSF": cones (3 from level 35, 2 from 12), then
        // flavours, liquid, sprinkles and fruit. For example, C1I2L1 splits into C1, I2 and L1,
        // and needs at least two flavours.
        for (int level = 1; level <= 60; level++)
        {
            int i = level - 1;
            Assert.InRange(StaticVariables.initialLimitArray[i], 1, StaticVariables.LimitRecipeInLevels[i]);
            int[] limits = { level >= 35 ? 3 : level >= 12 ? 2 : 1, StaticVariables.LimitFlavoursInLevels[i],
                StaticVariables.LimitLiquidToppingsInLevels[i], StaticVariables.LimitSprinklesToppingsInLevels[i],
                StaticVariables.LimitFruitToppingsInLevels[i] };
            for (int recipe = 1; recipe <= StaticVariables.LimitRecipeInLevels[i]; recipe++)
            {
                var codes = Codes(StaticVariables.RecipeCode[recipe - 1]).ToList();
                Assert.InRange(codes.Count, 2, 8);
                // Joining the split codes must give back the recipe, so Codes drops no characters.
                Assert.Equal(StaticVariables.RecipeCode[recipe - 1], string.Concat(codes));
                foreach (var code in codes)
                    Assert.InRange(int.Parse(code.Substring(1)), 1, limits["CILSF".IndexOf(code[0])]);
                // No recipe mixes I1 with a longer I1 code such as I10.
                Assert.False(codes.Contains("I1") && codes.Any(c => c.StartsWith("I1") && c != "I1"));
            }
        }
    }
}
