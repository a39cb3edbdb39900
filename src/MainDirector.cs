/*
 * Owns the screen list and opens screens by name, starting with MenuScreen on the first frame.
 * LoadMenu only activates: callers must exit the current screen themselves, and a name with no
 * match opens nothing.
 */
using UnityEngine;

public class MainDirector : MonoBehaviour
{
    private static MainDirector _instance;
    public ScreenBase[] screens;

    public static MainDirector instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<MainDirector>();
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
        LoadMenu("MenuScreen");
    }

    public void LoadMenu(string menuName)
    {
        foreach (ScreenBase screen in screens)
        {
            if (screen.name == menuName)
            {
                screen.InitScreen();
            }
        }
    }
}
