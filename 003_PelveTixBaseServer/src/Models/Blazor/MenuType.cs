/*
 * Two Blazor menu kinds: the main menu and a templates menu.
 */
namespace PelveTix.Base.Server.Models.Blazor;

public enum MenuType
{
    Main,
    InspiniaTemplates
}
