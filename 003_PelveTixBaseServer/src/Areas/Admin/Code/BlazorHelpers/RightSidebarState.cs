/*
 * Holds the right sidebar's open and visible flags for subscribers; every change method raises
 * OnChange, even when the flag keeps its value.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;

public class RightSidebarState
{
    public bool IsOpen { get; private set; }
    public bool IsVisible { get; private set; }
    public event Action? OnChange;

    public void Toggle()
    {
        IsOpen = !IsOpen;
        OnChange?.Invoke();
    }

    public void Close()
    {
        IsOpen = false;
        OnChange?.Invoke();
    }

    public void SetVisible(bool visible)
    {
        IsVisible = visible;
        OnChange?.Invoke();
    }
}
