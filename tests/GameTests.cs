/*
 * Drives Program.Run with scripted commands, then checks the printed status lines, the stub log
 * lines and the saved PlayerPrefs. The constructor wipes the saves, which LocalDataManager reloads
 * on the first frame, replaces the ad stub, resets the selected bike and turns on development
 * mode. Each Play builds a fresh scene, so only saved data and static fields carry from one Play
 * to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, so these tests share one class and run one at a time.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        AdsManager.instance = new AdsManager();
        GlobalClass.currentBikeIndex = 0;
        // As in a development build, J gives the tests credit.
        Debug.isDebugBuild = true;
    }

    // Starts the game, feeds it the commands and returns what it printed, the views and the logs.
    static string[] Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        // Debug.Log writes to Console, so stub logs land in the same writer as the status lines,
        // in order.
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        // The final WriteLine leaves a trailing empty string after the split.
        return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    }

    static string[] Views(string[] lines)
    {
        return lines.Where(l => l.StartsWith("screen: ")).ToArray();
    }

    [Fact]
    public void GameStartsOnMenuAndDealershipButtonOpensDealership()
    {
        // views[0] is printed after the first frame, before any command runs.
        string[] views = Views(Play("click Dealership"));
        Assert.StartsWith("screen: MenuScreen |", views[0]);
        Assert.StartsWith("screen: DealershipScreen |", views[1]);
    }

    [Fact]
    public void BikesOwnedAtAnEarlierStartShowNoLock()
    {
        Play("click Dealership", "key J", "click Bike3");
        // A new scene sees the first Play only through its saved credit and unlock flags.
        string[] views = Views(Play("click Dealership"));
        Assert.Contains("credit: 650 |", views[0]);
        Assert.Contains("locks: 1,2,4,5,6,7,8,9 |", views[1]);
    }

    [Fact]
    public void BuyingLockedBikeWithEnoughCredit()
    {
        string view = Views(Play("click Dealership", "key J", "click Bike2")).Last();
        // The score is blank because no gameover command has filled its Text.
        Assert.Equal("screen: DealershipScreen | credit: 800 | bike: Bike2 | locks: 1,3,4,5,6,7,8,9 | score:  | reward: off", view);
        Assert.True(GlobalClass.bikeUnlockedArray[1]);
        Assert.Equal(800, PlayerPrefs.GetInt("playerCredit"));
        Assert.Equal(1, PlayerPrefs.GetInt("bikeUnlocked1"));
    }

    [Fact]
    public void TooLittleCreditChangesNothing()
    {
        string[] views = Views(Play("click Dealership", "key J", "click Bike9", "click Bike1"));
        // views[3] follows the Bike9 purchase and views[4] the refused Bike1 click; equal lines
        // mean nothing changed.
        Assert.Contains("credit: 50 | bike: Bike9 | locks: 1,2,3,4,5,6,7,8 |", views[3]);
        Assert.Equal(views[3], views[4]);
        Assert.Equal(50, PlayerPrefs.GetInt("playerCredit"));
    }

    [Fact]
    public void ExactBalanceBuysTheBikeAndLeavesNothing()
    {
        string view = Views(Play("click Dealership", "key J", "click Bike3", "click Bike5", "click Bike1")).Last();
        // Bike1 as the last purchase takes the credit to exactly 0, so a price equal to the
        // balance is accepted.
        Assert.Contains("credit: 0 | bike: Bike1 | locks: 2,4,6,7,8,9 |", view);
    }

    [Fact]
    public void PickingOwnedBikeSelectsItForFree()
    {
        string view = Views(Play("click Dealership", "key J", "click Bike1", "click Bike2", "click Bike1")).Last();
        // The 700 left matches 900 after Bike1 alone and 800 after Bike2 alone, so picking Bike1
        // again cost nothing.
        Assert.Contains("credit: 700 | bike: Bike1 |", view);
    }

    [Fact]
    public void BackButtonAndEscapeReturnToMenu()
    {
        // Views run 0 start, 1 dealership, 2 after Back, 3 dealership, 4 after Escape; J pressed
        // on the menu adds no credit.
        string[] views = Views(Play("click Dealership", "click Back", "click Dealership", "key Escape", "key J"));
        Assert.StartsWith("screen: MenuScreen |", views[2]);
        Assert.StartsWith("screen: MenuScreen |", views[4]);
        Assert.Equal(0, PlayerPrefs.GetInt("playerCredit"));
    }

    [Fact]
    public void JAddsCreditAndAWipesSavedDataOnlyInDevelopmentBuilds()
    {
        Debug.isDebugBuild = false;
        PlayerPrefs.SetInt("playerCredit", 500);
        // With development mode off, A and J on the dealership leave the saved 500 untouched.
        Play("click Dealership", "key A", "key J");
        Assert.Equal(500, PlayerPrefs.GetInt("playerCredit"));
        PlayerPrefs.DeleteAll();
        Debug.isDebugBuild = true;
        Play("click Dealership", "key J", "click Bike1");
        Assert.Equal(900, PlayerPrefs.GetInt("playerCredit"));
        Play("click Dealership", "key A");
        // A wiped the saves, so the next scene starts with 0 credit and every bike locked.
        Assert.Contains("credit: 0 | bike: Bike1 | locks: 1,2,3,4,5,6,7,8,9 |", Views(Play("click Dealership"))[1]);
    }

    [Fact]
    public void GameOverShowsScoreAndOffersRewardWhenVideoReady()
    {
        // The first game-over only loads the video, so views[1] offers nothing. The second finds
        // the video ready: its timer reads 0.99 after one frame, is still shown 2 s later and is
        // gone after 4 s.
        string[] lines = Play("gameover 120 1", "click Next", "gameover 80 2", "wait 2", "wait 2");
        Assert.Contains("Ads: reward video loaded", lines);
        string[] views = Views(lines);
        Assert.EndsWith("score: 120 | reward: off", views[1]);
        Assert.StartsWith("screen: GameOverScreen |", views[3]);
        Assert.EndsWith("score: 80 | reward: 0.99", views[3]);
        Assert.DoesNotContain("reward: off", views[4]);
        Assert.EndsWith("reward: off", views[5]);
        Assert.True(GameOverScreen.instance.mobileObjects[0].activeSelf);
        Assert.True(GameOverScreen.instance.birds.activeSelf);
    }

    [Fact]
    public void RewardAlreadyOfferedIsNotOfferedAgain()
    {
        Play("gameover 120 1");
        Assert.True(AdsManager.instance.IsRewardVideoReady());
        // Objects stay alive after Play until the next Clear, so the screen can be reopened
        // directly; the reward stays hidden even though the video is ready.
        MainDirector.instance.LoadMenu("GameOverScreen");
        Assert.False(GameOverScreen.instance.rewardBase.activeSelf);
    }

    [Fact]
    public void RewardButtonHidesOfferAndShowsVideo()
    {
        string[] lines = Play("gameover 120 1", "click Next", "gameover 80 2", "click RewardButton");
        Assert.EndsWith("reward: off", lines.Last(l => l != ""));
        // The last line is empty and the second-last is the status line, so the ad log is printed
        // just before it.
        Assert.Equal("Ads: reward video shown", lines[lines.Length - 3]);
        Assert.False(AdsManager.instance.IsRewardVideoReady());
    }

    [Fact]
    public void NextOrTouchEndsGameAndOpensMenu()
    {
        // Set to 0 first to check that ending the game sets it back to 1.
        Time.timeScale = 0f;
        string[] lines = Play("gameover 120 4", "click Touch");
        // Skip(3) passes the start view and the lines printed for the gameover command.
        Assert.Equal(new[] { "Analytics: EndGame score 120", "Facebook: EndGame" }, lines.Skip(3).Take(2));
        Assert.StartsWith("screen: MenuScreen |", lines[5]);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameOverScreen.instance.birds.activeSelf);
    }

    [Fact]
    public void InterstitialShowsWhenPlayCountIsAMultipleOfThree()
    {
        // Play counts 2, 3 and 0: only multiples of three, zero included, show the interstitial
        // after Next.
        Assert.DoesNotContain("Ads: interstitial shown", Play("gameover 10 2", "click Next"));
        Assert.Contains("Ads: interstitial shown", Play("gameover 10 3", "click Next"));
        Assert.Contains("Ads: interstitial shown", Play("gameover 10 0", "click Next"));
    }
}
