using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;
using Xunit;

namespace PelveTix.Tests.BaseCore;

public class TenantMigrationTests
{
    [Fact]
    public void CustomFields_ExportFromOneTenant_ImportIntoAnother_UnderItsPrefix_ThenSoftDelete()
    {
        const string target = "DEMO_PelveTix_Tenant_Demo";
        using var db = new BaseCoreDb();
        // The entity and its field are created under BaseCoreDb.TenantId, the export source.
        new CustomFieldEntityService(db.NewContext()).Add(new AddCustomFieldEntityModel { CustomFieldEntityId = "TEST_Base_CustomFieldDefinition_Person", Name = "Person" });
        new CustomFieldService(db.NewContext()).Add(new AddCustomFieldModel { CustomFieldEntityId = "TEST_Base_CustomFieldDefinition_Person", Title = "Shoe size", DataType = CustomFieldDataType.Int }, BaseCoreDb.TenantId);
        var converter = AuthContractJsonConverterFactory.Create();
        var storage = db.NewContext();
        // The migration and its CustomFieldService share one context.
        var migration = new CustomFieldTenantMigrationService(storage, new SharedIdHelper(new FriendlyIdCounterService(db.NewContext())), converter,
            new CustomFieldService(storage), new BaseDbFactory(db.Options), new UtcDateTimeProvider());

        // Export fills the specification, which goes through JSON before the import, as a stored
        // migration would.
        var specification = new TenantMigrationSpecificationBaseModel();
        migration.Export(BaseCoreDb.TenantId, specification);
        var result = migration.Import(target, converter.SerializeObject(specification));

        Assert.True(result.Success);
        var imported = Assert.Single(new CustomFieldService(db.NewContext()).GetCustomFieldsByEntity("TEST_Base_CustomFieldDefinition_Person", target));
        // The imported field gets a new id with the target tenant's prefix, not the source
        // tenant's id.
        Assert.StartsWith("DEMO_Base_CustomField_", imported.CustomFieldId);
        Assert.Equal(1, migration.GetMigrationEntity(target).Count);

        // The soft delete removes only the target's migrated field; the source tenant still has
        // its one.
        Assert.True(migration.Delete(target, softDelete: true));
        Assert.Equal(0, migration.GetMigrationEntity(target).Count);
        Assert.Equal(1, migration.GetMigrationEntity(BaseCoreDb.TenantId).Count);
    }
}
