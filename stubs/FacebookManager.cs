// Stand-in for the Facebook service: it sends nothing, it only logs what the game reported.
using UnityEngine;

public class FacebookManager
{
    public static FacebookManager instance = new FacebookManager();

    public void EndGame()
    {
        Debug.Log("Facebook: EndGame");
    }
}
