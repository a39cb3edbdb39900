/*
 * Moves progress between PlayerPrefs and the game. On Start it loads the credit into
 * PlayerStatsManager and the bike flags into GlobalClass, then refreshes the credit text. The two
 * save methods write those values back.
 */
using UnityEngine;

public class LocalDataManager : MonoBehaviour
{
    private static LocalDataManager _instance;

    public static LocalDataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<LocalDataManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        PlayerStatsManager.instance.playerCredit = PlayerPrefs.GetInt("playerCredit");
        for (int i = 0; i < GlobalClass.bikeUnlockedArray.Length; i++)
        {
            // Only a stored 1 counts as unlocked; a missing key reads as 0, so with no saved data
            // every bike is locked.
            GlobalClass.bikeUnlockedArray[i] = PlayerPrefs.GetInt("bikeUnlocked" + i) == 1;
        }
        PlayerStatsManager.instance.RefreshUI();
    }

    public void PlayerStatsSave()
    {
        PlayerPrefs.SetInt("playerCredit", PlayerStatsManager.instance.playerCredit);
    }

    public void UnlockItemSave()
    {
        for (int i = 0; i < GlobalClass.bikeUnlockedArray.Length; i++)
        {
            PlayerPrefs.SetInt("bikeUnlocked" + i, GlobalClass.bikeUnlockedArray[i] ? 1 : 0);
        }
    }
}
