/*
 * Drives the game's menu and popup scenes through the host with scripted waits (in seconds), scene
 * loads, clicks, key presses and swipes. It then checks the loaded scene index, the UI state, the
 * time scale, the prefs and the lines printed to the captured console. Each test inherits a fresh
 * start from GameTest, so every timing counts from program start. Ad requests are recognised by
 * the placement number printed at the end of their line, and sounds by "Sound: Click" lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PreSplashLoadsTheSplashAfterFourSecondsAndKeepsAdsAndSounds()
    {
        // Waiting 3.9 s and then another 0.2 s brackets the four-second delay: scene 0 is still
        // loaded at 3.9 s and scene 1 is loaded by 4.1 s.
        Run("wait 3.9");
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        // Both objects are expected to outlive the two further scene loads.
        Run("load MainMenu", "load GamePlay");
        Assert.True(GameObject.Find("AdsController"));
        Assert.True(GameObject.Find("SoundEffects"));
    }

    [Fact]
    public void LoadingDotsLightOneADelayThenClear()
    {
        Run("load Scenes/Splash");
        // Reads whether each of the three dots' images is shown, in order.
        bool[] Lit() => Enumerable.Range(1, 3).Select(i => Img("LoadingDot" + i).enabled).ToArray();
        // Traced in total time: at 0.6 s the first dot is lit, at 1.6 s all three are lit, at 2.1
        // s all are cleared, and at 2.6 s the first is lit again, so the cycle restarts.
        Run("wait 0.6");
        Assert.Equal(new[] { true, false, false }, Lit());
        Run("wait 1.0");
        Assert.Equal(new[] { true, true, true }, Lit());
        Run("wait 0.5");
        Assert.Equal(new[] { false, false, false }, Lit());
        Run("wait 0.5");
        Assert.Equal(new[] { true, false, false }, Lit());
    }

    [Fact]
    public void MainMenuIntroPlaysMusicAdTweensAndBird()
    {
        // Waiting 4.1 s passes the pre-splash delay before MainMenu is loaded; the logo's tween
        // component is still disabled right after the load.
        Run("wait 4.1", "load MainMenu");
        Assert.True(Obj("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("ConsoliAds interstitial 0", Printed);
        Assert.False(Obj("logo").GetComponent<TweenPosition>().enabled);
        // After 1.6 s the intro tweens are expected to have reached their end positions; the loop
        // then samples the bird sprite 60 times, once every 0.02 s.
        Run("wait 1.6");
        var frames = new List<string>();
        for (int i = 0; i < 60; i++)
        {
            Run("wait 0.02");
            frames.Add(Img("Bird").sprite.name);
        }
        Assert.Equal(new Vector3(0, 166, 0), Pos("logo"));
        Assert.Equal(Vector3.one, Obj("PlayButton").transform.localScale);
        Assert.Equal(new Vector3(-392, -260, 0), Pos("MoreAppsButton"));
        Assert.Equal(new Vector3(392, -260, 0), Pos("RateAppButton"));
        // From the first "bird_sprite_2", sprites 2 to 16 follow one per sample, and the 16th
        // sample shows sprite 2 again, so the animation loops over 15 frames.
        var steps = frames.SkipWhile(f => f != "bird_sprite_2").ToList();
        Assert.Equal(Enumerable.Range(2, 15).Select(n => "bird_sprite_" + n), steps.Take(15));
        Assert.Equal("bird_sprite_2", steps[15]);
        Run("click MainMenu CancelInvoke repeatBirds", "wait 0.5");
        Assert.Equal("bird_sprite_1", Img("Bird").sprite.name);

        // A Music pref of 1 means music off, as the music-button test below also shows.
        PlayerPrefs.SetInt("Music", 1);
        Run("load MainMenu");
        Assert.False(Obj("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PlayWaitsForTheIntroThenSlidesOutAndOpensTheLevelPages()
    {
        // A click before the 1.6 s intro has finished only plays the click sound: the button stays
        // enabled and no ad with placement 1 is requested.
        Run("wait 4.1", "load MainMenu", "click PlayButton");
        Assert.True(Img("PlayButton").enabled);
        Assert.DoesNotContain("interstitial 1", Printed);
        Assert.Contains("Sound: Click", Printed);

        Run("wait 1.6", "click PlayButton", "wait 0.6");
        Assert.False(Img("PlayButton").enabled);
        Assert.Equal(new Vector3(0, 550, 0), Pos("logo"));
        Assert.Equal(new Vector3(-750, -260, 0), Pos("MoreAppsButton"));
        Assert.Equal(new Vector3(750, -260, 0), Pos("RateAppButton"));
        Assert.Contains("ConsoliAds interstitial 1", Printed);
        // Scene 2 is loaded 1.8 s after that, and scene 3 follows 0.2 s later.
        Run("wait 1.8");
        Assert.Equal(2, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void MusicAndSoundButtonsFlipTheirPrefs()
    {
        Run("wait 4.1", "load MainMenu", "click MusicButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.False(Obj("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        Run("click MusicButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.True(Obj("BackgroundMusic").GetComponent<AudioSource>().isPlaying);

        Run("click SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // Splitting gives one more part than the number of "Sound: Click" lines, so an equal count
        // afterwards means the two further clicks made no sound once Sound is 1.
        int clicks = Printed.Split("Sound: Click").Length;
        Run("click MusicButton", "click SoundButton");
        Assert.Equal(clicks, Printed.Split("Sound: Click").Length);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndTheCharacterBlinks()
    {
        Run("wait 4.1", "load MainMenu", "click MoreAppsButton", "click RateAppButton", "click PrivacyButton");
        Assert.Contains("OpenURL " + MyConstants.MORE_GAMES_URL, Printed);
        Assert.Contains("OpenURL " + MyConstants.RATE_URL, Printed);
        Assert.Contains("OpenURL " + MyConstants.PRIVACY_URL, Printed);

        Run("click MainMenu ToggleEyes");
        Assert.False(Img("Character").enabled);
        Assert.True(Img("CharacterEyes").enabled);
        Run("click MainMenu ToggleEyes");
        Assert.True(Img("Character").enabled);
        Assert.False(Img("CharacterEyes").enabled);
    }

    [Fact]
    public void ExitPopupOpensOnEscapeFreezesTimeAndClosesOnNo()
    {
        // Escape 2.5 s after the load is ignored, while Escape at 3.1 s opens the popup, which
        // scales up within 0.3 s and freezes time.
        Run("wait 4.1", "load MainMenu", "wait 2.5", "key Escape");
        Assert.False(Obj("ExitPopupParent").activeSelf);

        Run("wait 0.6", "key Escape", "wait 0.3");
        Assert.Contains("ConsoliAds interstitial 7", Printed);
        Assert.True(Obj("ExitPopupParent").activeSelf);
        Assert.Equal(Vector3.one, Obj("ExitPopup").transform.localScale);
        Assert.Equal(0f, Time.timeScale);

        Run("click NoButton", "wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Obj("ExitPopupParent").activeSelf);

        Run("key Escape", "wait 0.3", "click YesButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeDoesNothingAfterStopIEnum()
    {
        // Once StopIEnum has been called on the Exit object, Escape no longer opens the popup.
        Run("wait 4.1", "load MainMenu", "wait 3.2", "click Exit StopIEnum", "key Escape");
        Assert.False(Obj("ExitPopupParent").activeSelf);
        Assert.DoesNotContain("interstitial 7", Printed);
    }

    [Fact]
    public void PausePopupFreezesTimeResumesAndGoesHome()
    {
        Play(2);
        Run("click PauseButton");
        Assert.Contains("ConsoliAds interstitial 3", Printed);
        Assert.True(Obj("PausePopupParent").activeSelf);
        // Time keeps running while the popup scales in and is frozen 0.25 s later. Resume restores
        // it at once, but the popup stays up for between 0.4 s and 0.6 s.
        Assert.Equal(1f, Time.timeScale);
        Run("wait 0.25");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Vector3.one, Obj("PausePopup").transform.localScale);

        Run("click ResumeButton");
        Assert.Equal(1f, Time.timeScale);
        Run("wait 0.4");
        Assert.True(Obj("PausePopupParent").activeSelf);
        Run("wait 0.2");
        Assert.False(Obj("PausePopupParent").activeSelf);

        Run("click Pause PauseClicked", "wait 0.3", "click PauseHomeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ExitOverThePausePopupClosesOnRealTime()
    {
        Play(2);
        // The exit popup opens over the frozen pause popup. After No it is still open at 0.3 s and
        // gone by 0.6 s, even though the time scale stays 0, because the pause popup is still
        // open.
        Run("wait 3.1", "click Pause PauseClicked", "wait 0.3", "key Escape", "wait 0.3");
        Assert.True(Obj("ExitPopupParent").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Run("click NoButton", "wait 0.3");
        Assert.True(Obj("ExitPopupParent").activeSelf);
        Run("wait 0.3");
        Assert.False(Obj("ExitPopupParent").activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EachAdMethodAsksForItsPlacement()
    {
        // The array index is the placement number. Index 6 is the only rewarded video; all the
        // others are interstitials, and each must be the last line printed.
        var methods = new[] { "MAIN_MENU", "LOADING_1", "LOADING_2", "ON_PAUSE", "ON_SUCCESS", "ON_FAIL", "REWARDED_VIDEO", "ON_EXIT" };
        for (int i = 0; i < methods.Length; i++)
        {
            Run("click AdsController " + methods[i]);
            Assert.EndsWith((i == 6 ? "ConsoliAds rewarded video " : "ConsoliAds interstitial ") + i, Printed.TrimEnd());
        }
    }
}
