/*
 * Shows the final score after a run and may offer a rewarded video for a short time. On Next or
 * Touch it reports the game end, sometimes shows an interstitial and loads the menu.
 * GamePlayManager.isRewardShown limits the offer to one attempt per flag reset, and AdsManager
 * supplies both kinds of ad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : ScreenBase
{
    private static GameOverScreen _instance;
    public GameObject[] mobileObjects;

    public GameObject rewardBase;
    public Image rewardTimerImage;

    public Text score;

    public GameObject birds;

    public static GameOverScreen instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GameOverScreen>();
            }
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _instance = this;

        // Every mobile-only object is switched on in Awake, with no platform check here.
        foreach (GameObject go in mobileObjects)
        {
            go.SetActive(true);
        }

    }

    protected override void Start()
    {
        base.Start();
    }

    #region INIT_SCREEN
    public override void InitScreen()
    {
        base.InitScreen();

        birds.SetActive(true);

        score.text = GlobalClass.score.ToString();



        OnScreenLoadComplete();


        // Hidden first, so the panel stays hidden unless a ready video is found below.
        rewardBase.SetActive(false);

        // The flag is set before readiness is checked. If no video is ready, only a load is
        // requested and no offer is shown until the flag is reset.
        if (!GamePlayManager.instance.isRewardShown)
        {
            GamePlayManager.instance.isRewardShown = true;

            if (!AdsManager.instance.IsRewardVideoReady())
            {
                AdsManager.instance.LoadRewardVideo();

            }

            else
            {
                rewardBase.SetActive(true);
                rewardTimerImage.fillAmount = 1f;
                StartCoroutine(RewardTimer());
            }
            

        }
    }

    IEnumerator RewardTimer()
    {
        // Each step removes 0.005 of fill and waits 0.01 unscaled seconds. Going from 1 to 0
        // therefore takes about 200 steps, roughly two seconds at least. Because the wait is
        // realtime, the countdown keeps running while Time.timeScale is 0.
        while (rewardTimerImage.fillAmount > 0)
        {
            rewardTimerImage.fillAmount -= 0.005f;
            yield return new WaitForSecondsRealtime(0.01f);
        }

        rewardBase.SetActive(false);
    }

    public void InitGameOverValues(ScoreObject scoreObj)
    {
    }

    #endregion

    public override void OnScreenLoadComplete()
    {
        base.OnScreenLoadComplete();
    }

    #region EXIT_SCREEN
    public override void ExitScreen()
    {
        birds.SetActive(false);
        base.ExitScreen();
    }
    #endregion


    public override void ButtonClick(Button _button)
    {

        base.ButtonClick(_button);

        if (_button.name == "Next" || _button.name == "Touch")
        {
            
            ExitScreen();
            AnalyticsManager.instance.EndGame(ScoreManager.GetCurrentScoreObj().totalScore);
            FacebookManager.instance.EndGame();
            // An interstitial is shown when playCount is a multiple of three, such as 3, 6 or 9; a
            // count of 0 also passes.
            if (GamePlayManager.instance.playCount % 3 == 0)
            {

                AdsManager.instance.ShowInterstitial();
            }

            MainDirector.instance.LoadMenu("MenuScreen");
            // Set after LoadMenu is called, so the menu runs at normal time scale.
            Time.timeScale = 1f;

           
        } else if(_button.name == "RewardButton")
        {
            rewardBase.SetActive(false);
            AdsManager.instance.ShowRewardVideo();
        }
    }

}
