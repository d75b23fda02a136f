/*
 * Constant strings naming the Hangfire storage schema, dashboard path and a sample table.
 */
namespace PelveTix.Base.Core.Definitions
{
	public class HangfireDefinitions
	{
		public const string SchemaName = "Base.Hangfire";
		public const string DashboardUrl = "/hangfire";

		public const string ExampleTable = "Hash";
	}
}
