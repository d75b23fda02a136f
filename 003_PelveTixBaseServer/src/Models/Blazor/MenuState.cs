/*
 * Tracks which menu is shown, starting at Main. Each change sets the menu and then raises OnChange
 * so subscribers can react. ToggleMenu flips between the two menu types.
 */
using System;

namespace PelveTix.Base.Server.Models.Blazor;

public class MenuState
{
    public MenuType CurrentMenu { get; private set; } = MenuType.Main;

    public event Action OnChange;

    public void ShowMainMenu()
    {
        CurrentMenu = MenuType.Main;
        NotifyStateChanged();
    }

    public void ShowInspiniaTemplatesMenu()
    {
        CurrentMenu = MenuType.InspiniaTemplates;
        NotifyStateChanged();
    }

    public void ToggleMenu()
    {
        if (CurrentMenu == MenuType.Main)
        {
            ShowInspiniaTemplatesMenu();
        }
        else
        {
            ShowMainMenu();
        }
    }

    /// <summary>
    /// The null-conditional call means a change with no subscribers does nothing more.
    /// </summary>
    private void NotifyStateChanged() => OnChange?.Invoke();
}
