/*
 * Kinds of sortable configuration items, given explicit numbers in ranges starting at 3, 10, 20
 * and 50, with gaps left between them. No member is zero, so a default value matches no kind.
 */
namespace PelveTix.Shared.Core.Helpers
{
    public enum ConfigSortableType
    {
        StartupConfigureService = 3,
        StartupConfigureApplication = 4,
        ApplicationConfigImporter = 10,
        TenantConfigImporter = 11,
        UserConfigImporter = 12,
        CustomConfigImportExporter = 13,
        DatabaseResolver = 20,
        DatabaseUpdateConfigure = 21,
        DependencyResolver = 22,
        AppConfigDefinition = 24,
        AuthInMemoryTestData = 25,
        FoundationDataInjector = 27,
        DemoDataSetup = 28,
        RoutingDefinition = 29,
        TenantConfigDefinition = 30,
        UserConfigDefinition = 31,
        SettingSetup = 32,
        ImpersonateFilter = 50,
        FileTransformationExecutor = 51,
        RegisterUserAppendProvider = 52,
        BackgroundJob = 53,

        // Other names the callers use for the kinds above.
        Service = StartupConfigureService,
        /// <summary>
        /// Because aliases share values, Enum.GetValues returns duplicates, ToString may give
        /// either name, and a switch cannot list both an alias and its original as separate cases.
        /// </summary>
        DataProtectionStartupConfigureService = StartupConfigureService,
        DatabaseConfigure = DatabaseUpdateConfigure,
        DemoTestDataSetup = DemoDataSetup,
        RoutingDefinitions = RoutingDefinition,
    }
}
