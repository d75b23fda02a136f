/*
 * Produces friendly ids and composite ids for the definition classes in BaseIdDefinition. The
 * definition type passed as the generic argument is created through its parameterless constructor
 * to read its counter id, format string and entity type. CreateFriendlyId and its async form take
 * the next number from the counter service and format it. GenerateUniqueId strips the prefix from
 * a friendly id, then passes the tenant prefix, ModuleName, entity name and digits to
 * ConfigIdHelper.GetId.
 */
using PelveTix.Custom.Core.Definitions;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Data;

namespace PelveTix.Custom.Core.Helpers
{
    public class BaseIdHelper
    {
        public BaseIdHelper(IFriendlyIdCounterService friendlyIdCounterService)
        {
            _friendlyIdCounterService = friendlyIdCounterService;
            ModuleName = "Base";
        }

        public const string GeneralTenantId = "VP_PelveTix_Tenant_FenteVia";

        public IFriendlyIdCounterService _friendlyIdCounterService { get; }
        public string ModuleName { get; set; }

        public string CreateFriendlyId<IBaseIdDefinition>(string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            // Blocks the calling thread until the async version finishes; GetResult rethrows that
            // version's exception without wrapping it.
            return CreateFriendlyIdAsync<IBaseIdDefinition>(tenantId, dbTransactionHandler).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public string GenerateUniqueId<IBaseIdDefinition>(string tenantId, string friendlyId)
        {
            string tenantPrefix = ConfigIdHelper.GetTenantIdPrefixFromTenantId(tenantId);

            var entityType = CreateInstanceFromType(typeof(IBaseIdDefinition));
            string entityTypeName = Enum.GetName(typeof(BaseIdEntityType), entityType.EntityType);
            // With FileItem and friendlyId FII00042, entityTypeName is FileItem and
            // cleanFriendlyId is 00042.
            string cleanFriendlyId = GetCleanFriendlyId(entityType.FormatString, friendlyId);

            string id = ConfigIdHelper.GetId(tenantPrefix, ModuleName, entityTypeName, cleanFriendlyId);

            return id;
        }

        public async Task<string> CreateFriendlyIdAsync<IBaseIdDefinition>(string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellation = default)
        {
            var entityType = CreateInstanceFromType(typeof(IBaseIdDefinition));
            return await _friendlyIdCounterService.NextWithFormatStringAsync(tenantId, entityType.CounterId, entityType.FormatString, dbTransactionHandler, cancellation);
        }

        public string GetCleanFriendlyId(string formatString, string friendlyId)
        {
            // A format string without a brace gives -1 here, and Substring then throws
            // ArgumentOutOfRangeException.
            int startInclusiveIndex = formatString.IndexOf("{");
            string prefix = formatString.Substring(0, startInclusiveIndex);
            // Replace removes every occurrence of the prefix, not only a leading one.
            return friendlyId.Replace(prefix, "");
        }

        private IBaseIdDefinition CreateInstanceFromType(Type type)
        {
            return (IBaseIdDefinition)Activator.CreateInstance(type);
        }
    }
}
