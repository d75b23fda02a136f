/*
 * Input for AllowedTenantService.Add, which requires both properties to be non-empty.
 */
namespace PelveTix.Base.Core.Models
{
    public class AddAllowedTenantModel
    {
        public string TenantId { get; set; }
        public string Description { get; set; }
    }
}
