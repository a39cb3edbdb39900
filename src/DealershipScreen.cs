/*
 * Runs the bike shop menu. It hides the lock overlay of each bought bike, sells a locked bike when
 * the player has enough credit, and otherwise makes the chosen bike the current one. Purchase and
 * selection state lives in GlobalClass.bikeUnlockedArray and GlobalClass.currentBikeIndex, and
 * credit lives in PlayerStatsManager. Each purchase is written out through LocalDataManager.
 * Leaving by the Back button or Escape exits this screen and opens MenuScreen. Update drives
 * UpdateLoop on every frame, which also reads two developer keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealershipScreen : ScreenBase
{

    /// <summary>
    /// Set in Awake; while it is still null, the instance getter falls back to a scene search.
    /// </summary>
    private static DealershipScreen _instance;
    /// <summary>
    /// Lock overlays indexed like GlobalClass.bikeUnlockedArray: index i covers the button named
    /// Bike(i+1), so at least nine entries must be assigned.
    /// </summary>
    public GameObject[] bikeLock;


    public static DealershipScreen instance
    {
        get
        {
            // Before Awake has run, FindObjectOfType searches the scene for an active
            // DealershipScreen; once one is found, later calls return the cached reference.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<DealershipScreen>();
            }
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Overwrites any instance the getter found earlier, so the object whose Awake ran last is
        // the one returned.
        _instance = this;
    }

    protected override void Start()
    {
        base.Start();
    }

    #region INIT_SCREEN
    public override void InitScreen()
    {
        base.InitScreen();
        // The count of nine is fixed here and again in the nine Bike branches of ButtonClick. The
        // loop only hides the locks of bought bikes and never shows a lock again.
        for (int i = 0; i < 9; i++)
        {
            if (GlobalClass.bikeUnlockedArray[i] == true)
            {
                bikeLock[i].SetActive(false);
            }
        }
        
        // Completion is signalled in the same call, right after the locks are set.
        OnScreenLoadComplete();
    }
    public override void OnScreenLoadComplete()
    {
        base.OnScreenLoadComplete();
    }
    #endregion


    #region EXIT_SCREEN
    public override void ExitScreen()
    {
        

        base.ExitScreen();
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
        UpdateLoop();
    }

    /// <summary>
    /// Dispatches on the clicked button's GameObject name. Each BikeN branch uses index N-1 and a
    /// fixed price of 100, 200, 350, 420, 550, 630, 700, 800 or 950 credits for Bike1 to Bike9. A
    /// bought bike is only selected. A locked one is bought and selected only if credit covers its
    /// price; otherwise nothing changes and the current bike stays. Example: with 400 credit, Bike3
    /// unlocks, credit drops to 50 and the current index becomes 2; with 300 credit the click does
    /// nothing.
    /// </summary>
    public override void ButtonClick(Button _button)
    {
        base.ButtonClick(_button);

        // Same path as the Escape key in UpdateLoop: this screen closes before the menu opens.
        if (_button.name == "Back")
        {
            ExitScreen();
            MenuScreen.instance.InitScreen();
        }

        else if (_button.name == "Bike1")
        {
            if (!GlobalClass.bikeUnlockedArray[0])
            {

                // The check uses >=, so credit exactly equal to the price buys the bike and leaves
                // zero.
                if (PlayerStatsManager.instance.playerCredit >= 100)
                {
                    // The unlock flag and the credit are both changed before the two saves run, so
                    // both saves come after the purchase is applied in memory.
                    GlobalClass.bikeUnlockedArray[0] = true;
                    bikeLock[0].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 100;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();

                    GlobalClass.currentBikeIndex = 0;
                }
                
            }

            else
            {
                // Already bought, so selecting this bike costs nothing.
                GlobalClass.currentBikeIndex = 0;
            }
        }

        else if (_button.name == "Bike2")
        {
            if (!GlobalClass.bikeUnlockedArray[1])
            {

                if (PlayerStatsManager.instance.playerCredit >= 200)
                {
                    GlobalClass.bikeUnlockedArray[1] = true;
                    bikeLock[1].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 200;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 1;
                }
                
            }

            else
            {
                GlobalClass.currentBikeIndex = 1;
            }
        }

        else if (_button.name == "Bike3")
        {
            if (!GlobalClass.bikeUnlockedArray[2])
            {

                if (PlayerStatsManager.instance.playerCredit >= 350)
                {
                        GlobalClass.bikeUnlockedArray[2] = true;
                        bikeLock[2].SetActive(false);
                        PlayerStatsManager.instance.playerCredit -= 350;
                        LocalDataManager.instance.PlayerStatsSave();
                        LocalDataManager.instance.UnlockItemSave();
                        GlobalClass.currentBikeIndex = 2;
                }
                

            }

            else
            {
                GlobalClass.currentBikeIndex = 2;
            }
        }
        else if (_button.name == "Bike4")
        {
            if (!GlobalClass.bikeUnlockedArray[3])
            {

                if (PlayerStatsManager.instance.playerCredit >= 420)
                {
                    GlobalClass.bikeUnlockedArray[3] = true;
                    bikeLock[3].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 420;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 3;
                }
                
            }

            else
            {
                GlobalClass.currentBikeIndex = 3;
            }
        }
        else if (_button.name == "Bike5")
        {

            

            if (!GlobalClass.bikeUnlockedArray[4])
            {

                if (PlayerStatsManager.instance.playerCredit >= 550)
                {
                    GlobalClass.bikeUnlockedArray[4] = true;
                    bikeLock[4].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 550;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 4;
                }
                
            }

            else
            {
                GlobalClass.currentBikeIndex = 4;
            }
        }
        else if (_button.name == "Bike6")
        {
            if (!GlobalClass.bikeUnlockedArray[5])
            {

                if (PlayerStatsManager.instance.playerCredit >= 630)
                {
                    GlobalClass.bikeUnlockedArray[5] = true;
                    bikeLock[5].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 630;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 5;
                }
                
            }

            else
            {
                GlobalClass.currentBikeIndex = 5;
            }
        }
        else if (_button.name == "Bike7")
        {
            if (!GlobalClass.bikeUnlockedArray[6])
            {

                if (PlayerStatsManager.instance.playerCredit >= 700)
                {
                    GlobalClass.bikeUnlockedArray[6] = true;
                    bikeLock[6].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 700;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 6;
                }
                
            }

            else
            {
                GlobalClass.currentBikeIndex = 6;
            }
        }
        else if (_button.name == "Bike8")
        {
            if (!GlobalClass.bikeUnlockedArray[7])
            {

                if (PlayerStatsManager.instance.playerCredit >= 800)
                {
                    GlobalClass.bikeUnlockedArray[7] = true;
                    bikeLock[7].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 800;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 7;
                }

                

            }

            else
            {
                GlobalClass.currentBikeIndex = 7;
            }
        }
        else if (_button.name == "Bike9")
        {
            if (!GlobalClass.bikeUnlockedArray[8])
            {

                if (PlayerStatsManager.instance.playerCredit >= 950)
                {
                    GlobalClass.bikeUnlockedArray[8] = true;
                    bikeLock[8].SetActive(false);
                    PlayerStatsManager.instance.playerCredit -= 950;
                    LocalDataManager.instance.PlayerStatsSave();
                    LocalDataManager.instance.UnlockItemSave();
                    GlobalClass.currentBikeIndex = 8;
                }

              

            }

            else
            {
                GlobalClass.currentBikeIndex = 8;
            }
        }

        // Runs after every button, including Back and names that match no branch, so the shown
        // credit follows any purchase.
        PlayerStatsManager.instance.RefreshUI();
    }


    protected override void UpdateLoop()
    {
        base.UpdateLoop();
        // isUpdateInput comes from ScreenBase; while it is false, none of the keys below are read.
        if (isUpdateInput)
        {

            // Mirrors the Back button.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                ExitScreen();
                MenuScreen.instance.InitScreen();
            }

            // J and A are developer keys, read only in the editor and development builds.
            if (Input.GetKeyUp(KeyCode.J) && Debug.isDebugBuild)
            {
                // Each release of J adds 1000 credit and saves it at once.
                PlayerStatsManager.instance.playerCredit += 1000;
                LocalDataManager.instance.PlayerStatsSave();
            }

            // GetKey is true on every frame the key is held, so the log and DeleteAll repeat once
            // per such frame. DeleteAll removes every PlayerPrefs key, not only the keys this
            // screen uses.
            if (Input.GetKey(KeyCode.A) && Debug.isDebugBuild)
            {
                Debug.Log("all data Deleted");
                
                PlayerPrefs.DeleteAll();
            }
        }
    }



}
