/*
 * Extends the shared migration specification with a list of test values, which starts empty rather
 * than null.
 */
using PelveTix.Shared.Core.Models.TenantMigration;

public class BaseTenantMigrationSpecification : TenantMigrationSpecificationBaseModel
{
    public BaseTenantMigrationSpecification()
    {
        TestValues = new List<TenantMigrationTestValueModel>();
    }

    public ICollection<TenantMigrationTestValueModel> TestValues { get; set; }
}
