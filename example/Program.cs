/*
 * Builds the scene by hand: four managers, then three inactive screens wired to placeholder UI,
 * and one frame that runs Awake and Start so that MainDirector opens the menu. Input is then read
 * line by line. click hands a named Button to the active screen, key holds a key for one frame and
 * releases it in the next, wait runs frames of 1/60 s, and gameover writes the score and play
 * count before opening GameOverScreen. After each accepted command, Show prints one status line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: builds the scene that Unity would load, runs frames, and hands in clicks and keys.
public static class Program
{
    public static void Main(string[] args)
    {
        Debug.isDebugBuild = args.Contains("--development");
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        // Drops the previous run's objects and keys so Run can be called again in the same
        // process; GlobalClass and other static fields keep their values.
        Engine.Clear();
        MainDirector director = new GameObject("MainDirector").AddComponent<MainDirector>();
        new GameObject("PlayerStatsManager").AddComponent<PlayerStatsManager>().creditText = new Text();
        new GameObject("LocalDataManager").AddComponent<LocalDataManager>();
        GamePlayManager gamePlay = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
        DealershipScreen dealership = Hidden("DealershipScreen").AddComponent<DealershipScreen>();
        dealership.bikeLock = Enumerable.Range(1, 9).Select(i => new GameObject("Lock" + i)).ToArray();
        GameOverScreen gameOver = Hidden("GameOverScreen").AddComponent<GameOverScreen>();
        gameOver.score = new Text();
        gameOver.rewardBase = Hidden("RewardBase");
        gameOver.rewardTimerImage = new Image();
        gameOver.birds = Hidden("Birds");
        gameOver.mobileObjects = new[] { Hidden("MobileObject") };
        // The menu is created hidden too, so every screen wakes only when LoadMenu first activates
        // it.
        director.screens = new ScreenBase[] { Hidden("MenuScreen").AddComponent<MenuScreen>(), dealership, gameOver };
        Engine.Frame();
        Show();

        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Three empty strings pad the split so word[1] and word[2] always exist; a bare "key"
            // gives an empty word[1], fails TryParse and is reported as unknown.
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "", "" }).ToArray();
            KeyCode key;
            double seconds;
            int score, plays;
            ScreenBase showing = director.screens.FirstOrDefault(s => s.gameObject.activeSelf);
            if (word[0] == "click" && word[1] != "" && showing != null)
            {
                showing.ButtonClick(new Button { name = word[1] });
                Engine.Frame();
            }
            else if (word[0] == "key" && Enum.TryParse(word[1], out key))
            {
                // A frame holding the key, then an empty frame, makes GetKey true in the first
                // frame and GetKeyUp true in the second.
                Engine.Frame(key);
                Engine.Frame();
            }
            else if (word[0] == "wait" && double.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                // One frame per 1/60 s, so wait 2 runs about 120 frames and moves Time.realtime on
                // by about 2.
                for (double t = 0; t < seconds; t += 1.0 / 60)
                {
                    Engine.Frame();
                }
            }
            else if (word[0] == "gameover" && int.TryParse(word[1], out score) && int.TryParse(word[2], out plays))
            {
                GlobalClass.score = score;
                gamePlay.playCount = plays;
                gamePlay.isRewardShown = false;
                // The current screen is closed first so that only GameOverScreen is active
                // afterwards.
                showing?.ExitScreen();
                director.LoadMenu("GameOverScreen");
                Engine.Frame();
            }
            else
            {
                output.WriteLine("unknown command: " + line);
                continue;
            }
            Show();
        }

        void Show()
        {
            // Locks lists the numbers of bikes whose lock object is active, and bike index 0
            // prints as Bike1; reward shows the timer fill to two places only while both
            // GameOverScreen and its reward base are active, otherwise off.
            output.WriteLine("screen: {0} | credit: {1} | bike: Bike{2} | locks: {3} | score: {4} | reward: {5}",
                string.Join(",", director.screens.Where(s => s.gameObject.activeSelf).Select(s => s.name)),
                PlayerStatsManager.instance.creditText.text, GlobalClass.currentBikeIndex + 1,
                string.Join(",", Enumerable.Range(1, 9).Where(i => dealership.bikeLock[i - 1].activeSelf)),
                gameOver.score.text, gameOver.gameObject.activeSelf && gameOver.rewardBase.activeSelf ? gameOver.rewardTimerImage.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "off");
        }
    }

    static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
