/*
 * One selectable user: an id, name parts, a CSS class and preformatted display text.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ImpersonateCandidateModel
{
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string ClassName { get; set; }
    public string DisplayOutputString { get; set; }
}
