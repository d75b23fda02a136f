using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Fakes;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.Validation;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class IdAndTenantHelperTests
{
    /// <summary>
    /// The counter and format string decide the friendly ids: counter 1 with "BPE{0:00000}" gives
    /// "BPE00001".
    /// </summary>
    public class PersonId : ISharedIdDefinition
    {
        public string Name => "BasePerson";
        public string CounterId => "TESTBPE";
        public string FormatString => "BPE{0:00000}";
    }

    private const string Tenant = "AB_PelveTix_Tenant_Cd";

    [Fact]
    public async Task FriendlyAndUniqueIds_FollowTheDefinitionAndTenant()
    {
        var helper = new SharedIdHelper(new SharedFakeFriendlyIdCounterService());
        // A random tenant per run, so its counter starts from nothing and the first id is 00001.
        var tenant = "ID" + Guid.NewGuid().ToString("N")[..6] + "_PelveTix_Tenant_Cd";

        var first = await helper.CreateFriendlyIdAsync<PersonId>(tenant);
        // The async and sync calls share one counter, so the second id is 00002.
        var second = helper.CreateFriendlyId<PersonId>(tenant);

        Assert.Equal(("BPE00001", "BPE00002"), (first, second));
        // The unique id is built from the tenant's first part, "Base", the definition name and the
        // digits of the friendly id.
        Assert.Equal("AB_Base_BasePerson_00002", helper.GenerateUniqueId<PersonId>(Tenant, second));
        // Only the leading tenant part is replaced: "AB" becomes "XY".
        Assert.Equal("XY_Base_BasePerson_00002", helper.TryFixTenantIdPart("AB_Base_BasePerson_00002", "XY_PelveTix_Tenant_Ef"));
        // An id without '_' parts is returned unchanged.
        Assert.Equal("no-parts", helper.TryFixTenantIdPart("no-parts", Tenant));
    }

    [Fact]
    public void MigrationSafeIds_KeepTheirUniquePart_ForANewTenant()
    {
        var helper = new SharedIdHelper(new SharedFakeFriendlyIdCounterService());

        var id = helper.GenerateUniqueMigrationSafeId<PersonId>(Tenant);
        // The part after '-' must survive the change of tenant.
        var unique = id.Split('-')[1];

        // Before the '-', the tenant id appears upper-cased with its underscores removed.
        Assert.StartsWith("AB_Base_BasePerson_ABPELVETIXTENANTCD-", id);
        Assert.Equal("XY_Base_BasePerson_XYPELVETIXTENANTEF-" + unique, helper.ConvertUniqueMigrationSafeIdToNewTenant(id, "XY_PelveTix_Tenant_Ef"));
        // An id without the '-' part cannot be converted and throws ArgumentException.
        Assert.Throws<ArgumentException>(() => helper.ConvertUniqueMigrationSafeIdToNewTenant("AB_Base_BasePerson_00002", Tenant));
    }

    [Fact]
    public void TenantValidator_ReportsEachFailingPart_AndMigrationJsonRoundTrips()
    {
        Assert.Empty(new SharedTenantValidator(Tenant).Run());
        Assert.Equal(new[] { "TenantId must be of four parts separated with '_' character!" }, new SharedTenantValidator("AB_Tenant").Run());
        // The tenant has four parts, but three of them fail, and each adds its own error.
        Assert.Equal(3, new SharedTenantValidator("A_Pelvetix_tenant_Cd").Run().Count);

        var json = "{\"id\":\"AB_PelveTix_Tenant_Cd\",\"mail\":\"x@cd.com\",\"short\":\"ABPELVETIXTENANTCD-1\"}";
        // Export removes the tenant's full id, its short form and its mail domain. Import writes
        // all three back for the new tenant.
        var exported = SharedTenantMigrationHelper.GetExportJsonReplacement(json, Tenant);

        Assert.DoesNotContain("cd.com", exported);
        Assert.Equal(json.Replace("AB_PelveTix_Tenant_Cd", "XY_PelveTix_Tenant_Ef").Replace("cd.com", "ef.com").Replace("ABPELVETIXTENANTCD", "XYPELVETIXTENANTEF"),
            SharedTenantMigrationHelper.GetImportJsonReplacement(exported, "XY_PelveTix_Tenant_Ef"));
    }
}
