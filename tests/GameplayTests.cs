/*
 * Drives the ice-cream serving scene through scripted input and checks what it shows. Each test
 * seeds StaticVariables or PlayerPrefs, then starts a level with Play or a plain "load GamePlay".
 * It then feeds Run commands (clicks, waits, drops, drags) and Pick item codes, and reads back
 * images, texts, positions and the Printed log. The game reads this shared static state when the
 * level loads, so any seeding must happen before the level starts. Seated, Codes and
 * ServeAndWaitForCoin tie the checks to whichever customer and recipe the level happened to
 * produce.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void LevelSetupShowsTextsStockAndWhatTheLevelUnlocks()
    {
        // Each slot from 15 to 32 holds its own index, so the counts asserted below show which
        // stock slot each topping label reads: liquid toppings 15 to 20, sprinkles 21 to 26, fruit
        // 27 to 32.
        for (int i = 15; i < 33; i++) StaticVariables.ItemsQuantity[i] = i;
        Play(60);
        Assert.Equal("Level 60", Txt("TaskLevel"));
        // The target shown for level 60 comes from the zero-based LevelTarget entry 59.
        Assert.Equal(StaticVariables.LevelTarget[59].ToString("00"), Txt("TotallevelTarget"));
        Assert.True(Img("ConeIcon2").enabled && Img("ConeIcon3").enabled);
        Assert.Equal(Color.white, Img("Flavour2Button").color);
        for (int j = 1; j <= 6; j++)
        {
            Assert.Equal((14 + j).ToString(), Txt("LiquidTopping" + j + "Count"));
            Assert.Equal((20 + j).ToString(), Txt("SprinkesTopping" + j + "Count"));
            Assert.Equal((26 + j).ToString(), Txt("FruitTopping" + j + "Count"));
        }
    }

    /// <summary>
    /// The rows mark the thresholds, each checked one level either side: fruit toppings open at
    /// level 11, the second cone at 12 and the third cone at 35.
    /// </summary>
    [Theory]
    [InlineData(1, false, false, false)]
    [InlineData(11, false, false, true)]
    [InlineData(12, true, false, true)]
    [InlineData(34, true, false, true)]
    [InlineData(35, true, true, true)]
    public void ConesFlavoursAndToppingsUnlockByLevelNumber(int level, bool cone2, bool cone3, bool fruits)
    {
        Play(level);
        Assert.Equal(cone2, Img("ConeIcon2").enabled);
        Assert.Equal(cone3, Img("ConeIcon3").enabled);
        Assert.Equal(fruits ? Color.white : Color.grey, Img("Topping3Button").color);
        // The second flavour list turns white only when the level allows more than six flavours,
        // and exactly that many Flavour images are enabled.
        Assert.Equal(StaticVariables.LimitFlavoursInLevels[level - 1] > 6 ? Color.white : Color.grey, Img("Flavour2Button").color);
        Assert.Equal(StaticVariables.LimitFlavoursInLevels[level - 1], Enumerable.Range(1, 12).Count(n => Img("Flavour" + n).enabled));
    }

    [Fact]
    public void LevelOneOpensOnTheTutorialAndLaterLevelsOnTheTaskPopup()
    {
        // With LevelSelect untouched the scene opens on the tutorial overlay instead of the task
        // popup; on level 2 it goes straight to the popup over the dimmed TransBg.
        Run("load GamePlay");
        Assert.True(Obj("TransBgTuts").activeSelf);
        Assert.False(Obj("TaskPopup").activeSelf);
        StaticVariables.LevelSelect = 2;
        Run("load GamePlay");
        Assert.False(Obj("TransBgTuts").activeSelf);
        Assert.True(Obj("TaskPopup").activeSelf);
        Assert.True(Img("TransBg").enabled);
    }

    [Fact]
    public void TutorialHintsStepToTheTaskPopup()
    {
        Run("load GamePlay");
        // Each tap on the overlay lights exactly one hint and switches the overlay sprite to that
        // hint number written three times, for example "333" at hint 3; the tap after hint 5
        // closes the overlay and shows the task popup.
        for (int hint = 2; hint <= 5; hint++)
        {
            Run("click TransBgTuts");
            Assert.Equal(new[] { hint }, Enumerable.Range(1, 5).Where(n => Img("hint" + n).enabled));
            Assert.Equal(hint + "" + hint + hint, Img("TransBgTuts").sprite.name);
        }
        Run("click TransBgTuts");
        Assert.False(Obj("TransBgTuts").activeSelf);
        Assert.True(Obj("TaskPopup").activeSelf);

        // Skip jumps over every remaining hint at once.
        Run("load GamePlay", "click SkipButton");
        Assert.False(Obj("TransBgTuts").activeSelf);
        Assert.True(Obj("TaskPopup").activeSelf);
    }

    [Fact]
    public void TaskOkStartsPlayAndTheFirstTimeShowsTheArrow()
    {
        // OK unpauses the characters and the timer; on the tutorial level it also shows the arrow
        // and stores tutorial step 1 in isFirstTimeCount.
        Run("load GamePlay", "click SkipButton", "click OKButton");
        Assert.False(Obj("TaskPopup").activeSelf);
        Assert.False(Img("TransBg").enabled);
        Assert.False(StaticVariables.PauseCharacterAnimAndTime);
        Assert.True(Img("ArrowHint").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeCount"));

        // Once serve has been pressed during the tutorial, reloading the level no longer shows the
        // arrow.
        Run("click IceMakingButton", "load GamePlay", "click SkipButton", "click OKButton");
        Assert.False(Img("ArrowHint").enabled);
    }

    [Fact]
    public void LeavingTheTutorialMidwayStartsItAgainWhenLevelOneOpens()
    {
        // Leaving from step 2 through Home and the rating popup starts the tutorial over: the
        // arrow is back, and the cone is accepted again, taking the step count to 2.
        Run("load GamePlay", "click SkipButton", "click OKButton", "click ConeIcon1");
        Run("click HomeButtonN", "wait 0.6", "click RateNoButton", "load GamePlay", "click SkipButton", "click OKButton");
        Assert.True(Img("ArrowHint").enabled);
        Run("click ConeIcon1");
        Assert.True(Img("TraySlot1").enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeCount"));
    }

    [Fact]
    public void TutorialStepsLetOnlyTheirItemThrough()
    {
        // Each tutorial step accepts only its own item: the flavour is refused while a cone is
        // expected, the first cone goes in and advances the step, and a second cone is refused.
        Run("load GamePlay", "click SkipButton", "click OKButton", "click Flavour1");
        Assert.Equal(0, StaticVariables.NoOfItemInTray);
        Run("click ConeIcon1", "click ConeIcon1");
        Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeCount"));
        Assert.Equal(1, StaticVariables.NoOfItemInTray);
        // The flavour fills the next step and raises the count to 3; further cone and flavour taps
        // are refused, leaving two items, and serving ends the tutorial at step 4 and hides the
        // arrow.
        Run("click Flavour1", "click ConeIcon1", "click Flavour1");
        Assert.Equal(3, PlayerPrefs.GetInt("isFirstTimeCount"));
        Assert.Equal(2, StaticVariables.NoOfItemInTray);
        Run("click IceMakingButton");
        Assert.Equal(4, PlayerPrefs.GetInt("isFirstTimeCount"));
        Assert.False(Img("ArrowHint").enabled);
    }

    [Fact]
    public void CustomersSitAtFreePointsOrderTheLevelsRecipesAndLeaveUnserved()
    {
        // With points 1 and 2 taken and two customers counted in, the next arrival must sit at
        // point 3.
        StaticVariables.point1occupy = StaticVariables.point2occupy = true;
        StaticVariables.customerIn = 2;
        Play(3);
        int seat = Seated();
        var customer = Obj("Maincharacter" + (seat + 1));
        Assert.Equal(StaticVariables.point3, customer.transform.localPosition);
        // RecipesNo stores a one-based recipe number per seat, here 1 to 3 on level 3; the seat's
        // order string is RecipeCode at that number minus one, and the order bubble sprite is
        // named after the number.
        int recipe = StaticVariables.RecipesNo[seat];
        Assert.InRange(recipe, 1, 3);
        Assert.Equal(StaticVariables.RecipeCode[recipe - 1], StaticVariables.CustomerRecipes[seat]);
        Assert.Equal(recipe.ToString(), customer.transform.GetChild(2).GetComponent<Image>().sprite.name);

        var patience = customer.transform.GetChild(3).GetComponent<Image>();
        var face = customer.transform.GetChild(0).GetComponent<Animation>();
        // Patience over time after arrival: at 4 s the bar is between 0.8 and 0.9 with a normal
        // face; by 9 s the face smiles; by 17 s the bar is under 0.3, red and angry; by 21 s the
        // customer has left.
        Run("wait 4");
        Assert.InRange(patience.fillAmount, 0.8f, 0.9f);
        Assert.Equal("Animation playing Normal", face.ToString());
        Run("wait 5");
        Assert.Equal("Animation playing Smiling", face.ToString());
        Run("wait 8");
        Assert.True(patience.fillAmount < 0.3f);
        Assert.Equal(Color.red, patience.color);
        Assert.Equal("Animation playing Angry", face.ToString());
        Run("wait 4");
        // Leaving unserved moves the customer to point 4, frees the seat and clears its order. It
        // also counts one miss in RedText, refills the bar for the next visit and plays the fail
        // sound.
        Assert.Equal(StaticVariables.point4, customer.transform.localPosition);
        Assert.False(StaticVariables.point3occupy);
        Assert.Equal(string.Empty, StaticVariables.CustomerRecipes[seat]);
        Assert.Equal("01", Txt("RedText"));
        Assert.Equal(1f, patience.fillAmount);
        Assert.Contains("Sound: Fail", Printed);
    }

    [Fact]
    public void EachPickSpendsStockAndFillsTheNextSlotUntilTheTrayIsFull()
    {
        Play(2);
        // A cone and a flavour each spend one of their 20 starting units and fill tray slots in
        // order.
        Pick("C1", "I2");
        Assert.Equal(19, StaticVariables.ItemsQuantity[0]);
        Assert.Equal("19", Txt("ConeIcon1Count"));
        Assert.Equal("19", Txt("Flavour2Count"));
        Assert.Equal("cone", Img("TraySlot1").sprite.name);
        Assert.Equal("icecream_2", Img("TraySlot2").sprite.name);
        Assert.True(Img("TraySlot2").enabled && !Img("TraySlot3").enabled);

        // Seven more cones on a two-item tray: six fit, bringing the tray to its eight-slot limit
        // and stock to 20 − 1 − 6 = 13, while the seventh pick, finding the tray full, spends
        // nothing.
        Pick("C1", "C1", "C1", "C1", "C1", "C1", "C1");
        Assert.Equal(8, StaticVariables.NoOfItemInTray);
        Assert.Equal(13, StaticVariables.ItemsQuantity[0]);

        Run("click RecycleButton");
        // Index 4 is the stock slot behind I2, whose label showed 19 above; at zero the pick adds
        // nothing to the tray.
        StaticVariables.ItemsQuantity[4] = 0;
        Pick("I2");
        Assert.Equal(0, StaticVariables.NoOfItemInTray);
        Assert.False(Img("TraySlot1").enabled);
    }

    [Fact]
    public void ServingTheOrderFeedsTheCustomerAndLeavesACoin()
    {
        Play(2);
        int seat = Seated();
        var customer = Obj("Maincharacter" + (seat + 1));
        var point = customer.transform.localPosition;
        // Picking exactly the seated customer's codes and serving spawns the IceMade effect and at
        // once clears the order and the tray.
        Pick(Codes(StaticVariables.CustomerRecipes[seat]).ToArray());
        Run("click IceMakingButton");
        Assert.True(GameObject.Find("IceMade(Clone)"));
        Assert.Equal(string.Empty, StaticVariables.CustomerRecipes[seat]);
        Assert.Equal(0, StaticVariables.NoOfItemInTray);
        Assert.False(Img("TraySlot1").enabled);
        // The effect is gone after about a second and the customer starts eating; 3 s later a coin
        // lies where the customer sat, and the customer has walked to point 4.
        Run("wait 1.1");
        Assert.False(GameObject.Find("IceMade(Clone)"));
        Assert.Equal("Animation playing Eating", customer.transform.GetChild(0).GetComponent<Animation>().ToString());
        Assert.Contains("Sound: Serve", Printed);
        Run("wait 3");
        var coin = GameObject.Find("CoinsPref(Clone)");
        Assert.Equal(point, coin.transform.localPosition);
        Assert.Equal(StaticVariables.point4, customer.transform.localPosition);
    }

    [Fact]
    public void ServeDoesNothingWithUnderTwoItemsOrNoCustomer()
    {
        Play(2);
        Pick("C1", "I2");
        // Serving before any customer is seated leaves the two items in the tray.
        Run("click IceMakingButton");
        Assert.Equal(2, StaticVariables.NoOfItemInTray);
        int seat = Seated();
        // A single item is never served, even with a customer waiting, and it does not start the
        // recycle button's shake either.
        Run("click RecycleButton", "click ConeIcon1", "click IceMakingButton");
        Assert.Equal(1, StaticVariables.NoOfItemInTray);
        Assert.NotEqual(string.Empty, StaticVariables.CustomerRecipes[seat]);
        Assert.False(Obj("RecycleButton").GetComponent<TweenRotation>().enabled);
    }

    [Fact]
    public void RecipesMatchOnlyWhenTheTrayUsesThemUpExactly()
    {
        Play(30);
        int seat = Seated();
        // Replaces the seat's order with the given recipe, serves the given tray starting from
        // empty, and reports whether the order was cleared.
        bool Serves(string recipe, params string[] tray)
        {
            StaticVariables.CustomerRecipes[seat] = recipe;
            Run("click RecycleButton");
            Pick(tray);
            Run("click IceMakingButton");
            return StaticVariables.CustomerRecipes[seat] == string.Empty;
        }
        // A tray missing an item fails and starts the recycle button's TweenRotation, which stops
        // within 0.6 s.
        Assert.False(Serves("C1I2L1", "C1", "I2"));
        Assert.True(Obj("RecycleButton").GetComponent<TweenRotation>().enabled);
        Run("wait 0.6");
        Assert.False(Obj("RecycleButton").GetComponent<TweenRotation>().enabled);
        // Every code must be used exactly once: an extra duplicate, a wrong topping, or I1 against
        // I10 in either direction all fail, while the order of the picks does not matter.
        Assert.False(Serves("C1I2L1", "C1", "I2", "L1", "L1"));
        Assert.False(Serves("C1I2L1", "C1", "I2", "L2"));
        Assert.False(Serves("C1I1", "C1", "I10"));
        Assert.False(Serves("C1I10", "C1", "I1"));
        Assert.True(Serves("C1I2L1", "L1", "C1", "I2"));
    }

    [Fact]
    public void TappingTheCoinFreesThePointAndPaysWhatTheTrayWasWorth()
    {
        Play(3);
        int seat = Seated();
        var codes = Codes(StaticVariables.CustomerRecipes[seat]).ToArray();
        // Worth of the served items: C3 is 10; I1, I2 and the other cones are 5; other flavours
        // and F codes are 16; everything else is 8. For example, C1I2L1 is worth 5 + 5 + 8 = 18.
        int worth = codes.Sum(c => c == "C3" ? 10 : c == "I1" || c == "I2" || c[0] == 'C' ? 5 : c[0] == 'I' ? 16 : c[0] == 'F' ? 16 : 8);
        var coin = ServeAndWaitForCoin();
        // The coin lies on the seat the customer left, so the index of its position among the
        // three seat points names the seat the tap should free.
        int freed = System.Array.IndexOf(new[] { StaticVariables.point1, StaticVariables.point2, StaticVariables.point3 }, coin.transform.localPosition);
        Run("click CoinsPref(Clone)");
        Assert.False(new[] { StaticVariables.point1occupy, StaticVariables.point2occupy, StaticVariables.point3occupy }[freed]);
        Assert.Contains("Sound: Coin", Printed);
        // The level coin text stays at 00 right after the tap. A second later it shows the worth,
        // the total coins are paid, and GreenText counts one served customer.
        Assert.Equal("00", Txt("levelCoins"));
        Run("wait 1");
        Assert.Equal(worth, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(worth.ToString("00"), Txt("levelCoins"));
        Assert.Equal("01", Txt("GreenText"));
    }

    [Fact]
    public void ReachingTheTargetCompletesTheLevelAndTheTimerNoLongerFails()
    {
        // A target of 10 with 12 s on the clock lets one served customer complete level 2, raising
        // the saved Level from 1 to 2.
        StaticVariables.LevelTarget[1] = 10;
        StaticVariables.timeArray[1] = 12;
        PlayerPrefs.SetInt("Level", 1);
        Play(2);
        ServeAndWaitForCoin();
        Run("click CoinsPref(Clone)", "wait 1.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(StaticVariables.PauseCharacterAnimAndTime);
        Assert.Equal(Txt("levelCoins"), Txt("CompleteCoins"));
        Assert.Equal("10", Txt("CompleteTarget"));
        Assert.Equal(PlayerPrefs.GetInt("TotalCoins").ToString("00"), Txt("CompleteTotalCoins"));
        // The complete popup reaches the origin 0.6 s later, along with interstitial 4; the timer
        // running out afterwards neither moves the fail popup nor shows interstitial 5.
        Run("wait 0.6");
        Assert.Equal(Vector3.zero, Pos("LevelCompletePopup"));
        Assert.Contains("ConsoliAds interstitial 4", Printed);
        Run("wait 10");
        Assert.Equal(new Vector3(1095, 0, 0), Pos("LevelFailPopup"));
        Assert.DoesNotContain("interstitial 5", Printed);

        // Completing level 2 a second time pauses play but leaves the saved Level at 2.
        Run("click HomeButtonN", "click RateNoButton");
        Play(2);
        ServeAndWaitForCoin();
        Run("click CoinsPref(Clone)", "wait 1.1");
        Assert.True(StaticVariables.PauseCharacterAnimAndTime);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void TheTimerDrainsWhilePlayingAndFailsTheLevelAtEmpty()
    {
        // With a 4 s limit the bar reads half after 1.5 s and is empty 2 s later. At empty, play
        // pauses, the fail texts are filled and the fail sound plays.
        StaticVariables.timeArray[1] = 4;
        Play(2);
        Run("wait 1.5");
        Assert.Equal(0.5f, Img("loadingbar").fillAmount, 3);
        Run("wait 2");
        Assert.Equal(0f, Img("loadingbar").fillAmount);
        Assert.True(StaticVariables.PauseCharacterAnimAndTime);
        Assert.Equal("00", Txt("FailCoins"));
        Assert.Equal(StaticVariables.LevelTarget[1].ToString("00"), Txt("FailTarget"));
        Assert.Contains("Sound: Fail", Printed);
        // The fail popup slides to the origin with interstitial 5, while the complete popup stays
        // where it was.
        Run("wait 0.6");
        Assert.Equal(Vector3.zero, Pos("LevelFailPopup"));
        Assert.Contains("ConsoliAds interstitial 5", Printed);
        Assert.Equal(new Vector3(1095, 0, 0), Pos("LevelCompletePopup"));
    }

    [Fact]
    public void RecycleEmptiesTheTraySoTheNextPickStartsAtSlotOne()
    {
        Play(2);
        // Recycle empties every slot, so the next pick lands in slot 1 again.
        Pick("C1", "I2", "I2");
        Run("click RecycleButton");
        Assert.Equal(0, StaticVariables.NoOfItemInTray);
        Assert.DoesNotContain(Enumerable.Range(1, 8), n => Img("TraySlot" + n).enabled);
        Assert.Contains("Sound: Recycle", Printed);
        Pick("I2");
        Assert.Equal("icecream_2", Img("TraySlot1").sprite.name);
        Assert.False(Img("TraySlot2").enabled);

        Run("click RecycleButton");
        // The coin pays only for what was served: items picked afterwards, whether recycled or
        // still on the tray when the coin is tapped, add nothing, so each serve here adds 10.
        ServeAndWaitForCoin();
        Pick("C1", "I2");
        Run("click RecycleButton", "click CoinsPref(Clone)", "wait 1.1");
        Assert.Equal("10", Txt("levelCoins"));
        ServeAndWaitForCoin();
        Pick("C1");
        Run("click CoinsPref(Clone)", "wait 1.1");
        Assert.Equal("20", Txt("levelCoins"));
    }

    [Fact]
    public void SettingsSlideInAndOutAndFlipMusicAndSound()
    {
        Play(2);
        // The settings button is disabled while its menu slides, about 0.7 s each way, so the
        // second click here is ignored and the buttons end at 320, 380 and 440.
        Run("click SettingButton");
        Assert.False(Obj("SettingButton").GetComponent<Button>().interactable);
        Run("click SettingButton", "wait 0.5");
        Assert.False(Obj("SettingButton").GetComponent<Button>().interactable);
        Run("wait 0.2");
        Assert.True(Obj("SettingButton").GetComponent<Button>().interactable);
        Assert.Equal(new Vector3(320, 6, 0), Pos("HomeButtonN"));
        Assert.Equal(new Vector3(380, 6, 0), Pos("MusicButton"));
        Assert.Equal(new Vector3(440, 6, 0), Pos("SoundButton"));

        // A value of 1 in Music or Sound means off: the sprites switch to their off images and the
        // background music stops. A second click turns both back on.
        Run("click MusicButton", "click SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("music-off", Img("MusicButton").sprite.name);
        Assert.Equal("sound-off", Img("SoundButton").sprite.name);
        Assert.False(Obj("GamePlayBackground").GetComponent<AudioSource>().isPlaying);
        Run("click MusicButton", "click SoundButton");
        Assert.Equal("music", Img("MusicButton").sprite.name);
        Assert.Equal("sound-on", Img("SoundButton").sprite.name);

        // Closing slides all three buttons back to 495.
        Run("click SettingButton", "wait 0.7");
        Assert.Equal(new Vector3(495, 6, 0), Pos("HomeButtonN"));
        Assert.Equal(new Vector3(495, 6, 0), Pos("SoundButton"));
        Assert.True(Obj("SettingButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AListOpensOnlyWhenUnlockedAndClosesTheOthers()
    {
        Play(5);
        // On level 5 the second flavour list and the second topping list are locked, so clicking
        // them leaves the first flavour list open; opening topping list 1 closes the other topping
        // lists.
        Run("click Flavour2Button", "click Topping2Button");
        Assert.True(Obj("FlavourList1").activeSelf);
        Assert.False(Obj("ToppingList2").activeSelf);
        Run("click Topping1Button");
        Assert.True(Obj("ToppingList1").activeSelf);
        Assert.False(Obj("ToppingList2").activeSelf || Obj("ToppingList3").activeSelf);

        Play(10);
        // Opening a flavour list closes only the other flavour lists, so topping list 1 stays
        // open.
        Run("click Topping1Button", "click Flavour2Button");
        Assert.True(Obj("FlavourList2").activeSelf);
        Assert.False(Obj("FlavourList1").activeSelf);
        Assert.True(Obj("ToppingList1").activeSelf);
    }

    [Fact]
    public void HomeFirstAsksForARatingThenLeaves()
    {
        Play(2);
        // The first Home press shows the rating popup, sets RatePopupCheck and returns the picked
        // cone to stock. Yes opens the rating link, and No loads scene 3.
        Pick("C1");
        Run("click HomeButtonN", "wait 0.6");
        Assert.Equal(Vector3.zero, Pos("RateUsPopup"));
        Assert.Equal(1, PlayerPrefs.GetInt("RatePopupCheck"));
        Assert.Equal(0, StaticVariables.NoOfItemInTray);
        Assert.Equal(20, StaticVariables.ItemsQuantity[0]);
        Run("click RateYesButton");
        Assert.Contains("OpenURL " + MyConstants.RATE_URL, Printed);
        Run("click RateNoButton");
        Assert.Equal(3, Application.loadedLevel);

        // Once the rating has been asked, Home loads scene 3 directly.
        Play(2);
        Run("click HomeButtonN");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ReplayAndNextReloadTheLevelFromItsStart()
    {
        StaticVariables.timeArray[1] = 1;
        Play(2);
        Pick("C1");
        // A 1 s limit fails the level. Replay reloads scene 4 on the same level with stock
        // restored, the task popup showing and a full timer bar.
        Run("wait 1.2", "click FailReplayButton", "wait 0.02");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(2, StaticVariables.LevelSelect);
        Assert.Equal(20, StaticVariables.ItemsQuantity[0]);
        Assert.True(Obj("TaskPopup").activeSelf);
        Assert.Equal(1f, Img("loadingbar").fillAmount);

        // With a zero target the complete popup is reached without serving anyone, and Next
        // reloads on level 3.
        StaticVariables.LevelTarget[1] = 0;
        Run("click OKButton", "wait 0.6", "click NextButton", "wait 0.02");
        Assert.Equal(3, StaticVariables.LevelSelect);
        Assert.Equal("Level 03", Txt("TaskLevel"));
    }

    [Fact]
    public void ReplayStartsTheLevelWithAnEmptyTray()
    {
        // Replay must empty the tray filled before the fail, or the served order would carry the
        // extra items. The limit is raised first so the reloaded level does not fail at once.
        StaticVariables.timeArray[0] = 1;
        Play(1);
        Pick("C1", "C1", "I1");
        Run("wait 1.2");
        StaticVariables.timeArray[0] = 60;
        Run("click FailReplayButton", "wait 0.02", "click SkipButton", "click OKButton");
        Assert.NotNull(ServeAndWaitForCoin());
    }

    [Fact]
    public void PauseStopsCustomersPatienceAndTheTimer()
    {
        Play(2);
        int seat = Seated();
        var patience = Obj("Maincharacter" + (seat + 1)).transform.GetChild(3).GetComponent<Image>();
        // Pausing shows interstitial 3. After Resume the game stays still with the Play button
        // showing; only Play restarts patience, the timer and arrivals.
        Run("wait 1.5", "click PauseButton", "wait 0.3");
        Assert.Contains("ConsoliAds interstitial 3", Printed);
        Run("click ResumeButton", "wait 0.6");
        int seated = StaticVariables.customerIn;
        float fill = patience.fillAmount, bar = Img("loadingbar").fillAmount;
        Assert.True(Img("PlayButton").enabled && !Img("PauseButton").enabled);
        Run("wait 5");
        Assert.Equal(fill, patience.fillAmount);
        Assert.Equal(bar, Img("loadingbar").fillAmount);
        Assert.Equal(seated, StaticVariables.customerIn);
        Run("click PlayButton", "wait 2");
        Assert.True(patience.fillAmount < fill);
        Assert.True(Img("loadingbar").fillAmount < bar);
        Assert.False(Img("TransBg").enabled);
    }

    [Fact]
    public void DraggedCandyFollowsThePointerAndFeedsWhereItIsDropped()
    {
        Play(2);
        // Dragging moves the candy to the pointer's world position, and ending the drag returns it
        // to its local origin.
        Run("click GameManager BeginDrag Candy1", "mouse 740 460", "click GameManager Drag Candy1");
        Assert.Equal(new Vector3(100, 100, 10), Obj("Candy1").transform.position);
        Run("click GameManager EndDrag Candy1");
        Assert.Equal(new Vector3(0, 0, 10), Pos("Candy1"));

        int seat = Seated();
        var patience = Obj("Maincharacter" + (seat + 1)).transform.GetChild(3).GetComponent<Image>();
        // A candy dropped on a waiting customer refills patience and is consumed; once the bar is
        // red, Candy2 sets it to half and green.
        Run("wait 4", "drop Candy1 Maincharacter" + (seat + 1));
        Assert.InRange(patience.fillAmount, 0.99f, 1f);
        Assert.False(GameObject.Find("Candy1"));
        Run("wait 15");
        Assert.Equal(Color.red, patience.color);
        Run("drop Candy2 Maincharacter" + (seat + 1));
        Assert.Equal(0.5f, patience.fillAmount, 2);
        Assert.Equal(Color.green, patience.color);

        // Dropped on Character1, a candy lights the fourth heart rather than the third, and is
        // consumed.
        Run("drop Candy3 Character1");
        Assert.True(Img("heart4").enabled && !Img("heart3").enabled);
        Assert.False(GameObject.Find("Candy3"));
    }

    [Fact]
    public void CandyOnFullHeartsStaysAndConeAndCreamLockInTheirSlots()
    {
        Play(2);
        // With both hearts already lit, the candy is not consumed.
        Img("heart3").enabled = Img("heart4").enabled = true;
        Run("drop Candy1 Character1");
        Assert.True(GameObject.Find("Candy1"));

        // Cone and cream dropped on their colliders snap to fixed spots, and their source icons
        // are tagged NotMove.
        Run("click GameManager BeginDrag ConeIcon", "drop Cone ConeColl");
        Assert.Equal(new Vector3(100, -185, 0), Pos("Cone"));
        Assert.Equal("NotMove", Obj("ConeIcon").tag);
        Run("click GameManager BeginDrag bucketVanilla", "drop Cream CreamColl");
        Assert.Equal(new Vector3(-105, -190, 0), Pos("Cream"));
        Assert.Equal("NotMove", Obj("bucketVanilla").tag);
    }

    [Fact]
    public void WalkInsSeatTheCustomerThenFreeTheSeat()
    {
        StaticVariables.LevelSelect = 2;
        // MoveStart seats the first customer at point 1 with a level-2 recipe shown in child 6.
        // After 20.1 s the customer leaves, freeing point 1 and clearing its order.
        Run("load GamePlay", "click Maincharacter1 MoveStart");
        Assert.Equal(StaticVariables.point1, Pos("Maincharacter1"));
        int recipe = StaticVariables.RecipesNo[0];
        Assert.InRange(recipe, 1, 2);
        Assert.Equal(recipe.ToString(), Obj("Maincharacter1").transform.GetChild(6).GetComponent<Image>().sprite.name);
        StaticVariables.point1occupy = true;
        Run("wait 20.1");
        Assert.Equal(StaticVariables.point4, Pos("Maincharacter1"));
        Assert.False(StaticVariables.point1occupy);
        Assert.Equal(string.Empty, StaticVariables.CustomerRecipes[0]);

        // MoveStartSecondTime brings the second customer to point 2 between 7.9 and 8.1 s.
        Run("click Maincharacter2 MoveStartSecondTime", "wait 7.9");
        Assert.NotEqual(StaticVariables.point2, Pos("Maincharacter2"));
        Run("wait 0.2");
        Assert.Equal(StaticVariables.point2, Pos("Maincharacter2"));

        StaticVariables.point2occupy = true;
        int seated = StaticVariables.customerIn;
        // AnimForwardFinished frees point 2, counts one customer fewer and records the previous
        // step's time as the last arrival.
        Run("click Maincharacter2 AnimForwardFinished");
        Assert.False(StaticVariables.point2occupy);
        Assert.Equal(seated - 1, StaticVariables.customerIn);
        Assert.Equal(GameMangerScript.runningTime - Engine.Step, StaticVariables.lastCustomerTimeIn, 3);
    }
}
