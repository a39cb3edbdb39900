/*
 * Holds the player's credit and the Text that displays it, with a singleton set in Awake. A change
 * to playerCredit shows only after RefreshUI copies it into the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatsManager : MonoBehaviour
{
    private static PlayerStatsManager _instance;
    public int playerCredit;
    public Text creditText;

    public static PlayerStatsManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<PlayerStatsManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void RefreshUI()
    {
        creditText.text = playerCredit.ToString();
    }
}
