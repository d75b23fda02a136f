/*
 * Tenant id, description and active flag of an allowed tenant, as checked by validation.
 */
namespace PelveTix.Shared.Core.Models.AllowedTenant
{
    public interface IAllowedTenantValidationModel
    {
        string TenantId { get; set; }
        string Description { get; set; }
        bool IsActive { get; set; }
    }
}
