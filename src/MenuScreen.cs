/*
 * The menu activates and accepts input as soon as it is opened. A click on the button named
 * Dealership closes the menu and asks MainDirector to open DealershipScreen; other names do
 * nothing beyond the empty base call.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScreen : ScreenBase
{
    private static MenuScreen _instance;

    public static MenuScreen instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<MenuScreen>();
            }
            return _instance;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
    }

    public override void InitScreen()
    {
        base.InitScreen();
        OnScreenLoadComplete();
    }

    public override void ButtonClick(Button _button)
    {
        base.ButtonClick(_button);

        if (_button.name == "Dealership")
        {
            ExitScreen();
            MainDirector.instance.LoadMenu("DealershipScreen");
        }
    }
}
