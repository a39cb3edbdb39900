/*
 * Holds two per-round values, the play count and whether the reward was shown, behind a singleton
 * that Awake sets or a scene search fills.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    private static GamePlayManager _instance;
    public bool isRewardShown;
    public int playCount;

    public static GamePlayManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GamePlayManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }
}
