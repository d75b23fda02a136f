/*
 * Holds error key strings for tenant and token checks, each set to its own field name, so
 * TenantIdRequired holds "TenantIdRequired".
 */
namespace PelveTix.Shared.Core.Definitions
{
   public class SharedErrorKeys
   {
      public SharedErrorKeys()
      {
      }

      public static string TenantIdRequired = nameof(TenantIdRequired);
      public static string UserNoConnectionToTenant = nameof(UserNoConnectionToTenant);
      public static string InvalidBearerToken = nameof(InvalidBearerToken);
      public static string MissingBearerToken = nameof(MissingBearerToken);
      public static string MissingClientScope = nameof(MissingClientScope);
   }
}
