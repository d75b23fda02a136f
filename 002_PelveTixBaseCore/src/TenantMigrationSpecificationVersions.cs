/// <summary>
/// Holds the specification version string that Base exports write.
/// </summary>
public class TenantMigrationSpecificationVersions
{
    public const string Version_0_1_0 = "0.1.0";
}
