/*
 * Holds a page title that only the constructor sets, since the setter is private.
 */
namespace PelveTix.Shared.Server.Models.ViewModels;

public class PageHeading
{
    public string Title { get; private set; }

    public PageHeading(string title)
    {
        Title = title;
    }
}
