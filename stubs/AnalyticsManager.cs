// Stand-in for the analytics service: it sends nothing, it only logs what the game reported.
using UnityEngine;

public class AnalyticsManager
{
    public static AnalyticsManager instance = new AnalyticsManager();

    public void EndGame(int score)
    {
        Debug.Log("Analytics: EndGame score " + score);
    }
}
