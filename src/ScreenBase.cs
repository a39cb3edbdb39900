/*
 * Screens show and hide through their GameObject's active state. isUpdateInput records whether a
 * screen takes input: OnScreenLoadComplete sets it and ExitScreen clears it. The lifecycle and
 * click hooks are empty for subclasses to override.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenBase : MonoBehaviour
{
    protected bool isUpdateInput;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void UpdateLoop()
    {
    }

    public virtual void InitScreen()
    {
        gameObject.SetActive(true);
    }

    public virtual void OnScreenLoadComplete()
    {
        isUpdateInput = true;
    }

    public virtual void ExitScreen()
    {
        isUpdateInput = false;
        gameObject.SetActive(false);
    }

    public virtual void ButtonClick(Button _button)
    {
    }
}
