/*
 * Holds the same content as Markdown, JSON and HTML strings.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class GdprModel
{
    public string Markdown { get; set; }
    public string Json { get; set; }
    public string Html { get; set; }
}
