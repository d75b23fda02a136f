/*
 * Form model for adding or editing a basic-auth tenant client. Data annotations require Name and
 * Username, and Validate adds a password check only when creating (IsEdit false), so an edit may
 * leave Password blank. Errors starts as an empty list.
 */
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class ApiBasicAuthTenantClientAddOrEditViewModel : IValidatableObject
{
    public ApiBasicAuthTenantClientAddOrEditViewModel()
    {
        Errors = new List<string>();
    }

    public int Id { get; set; }
    public bool IsEdit { get; set; }
    [Required(ErrorMessage = "Name is required")]
    public string Name { get; set; }
    [Required(ErrorMessage = "Username is required")]
    public string Username { get; set; }
    public string Password { get; set; }
    public string TenantId { get; set; }
    public string ClientId { get; set; }
    public string EntityId { get; set; }
    public string EntityName { get; set; }
    public List<string> Errors { get; set; }

    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (!IsEdit &&
            string.IsNullOrWhiteSpace(Password))
        {
            // The member name "Password" ties this error to that field for the view.
            yield return new ValidationResult("Password is required", ["Password"]);
        }
    }
}
