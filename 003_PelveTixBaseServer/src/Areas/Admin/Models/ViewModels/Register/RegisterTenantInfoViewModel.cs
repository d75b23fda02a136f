/*
 * Carries a company name and email for tenant registration, with no validation rules attached.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Register;

public class RegisterTenantInfoViewModel
{
    public string CompanyName { get; set; }
    public string Email { get; set; }
}
