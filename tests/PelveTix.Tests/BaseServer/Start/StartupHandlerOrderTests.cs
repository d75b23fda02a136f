using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Base.Core.Services.RegisteredStartupConfigureItem;
using PelveTix.Base.Server.StartupConfigures;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Tests.BaseCore;
using Xunit;

namespace PelveTix.Tests.BaseServer.Start;

/// <summary>
/// Both startup handlers run their steps by sort order, not in the order they were added,
/// and stop the startup at a step without a positive sort order; the stored registry of steps
/// revives a step that a later start declares again.
/// </summary>
public class StartupHandlerOrderTests
{
    /// <summary>
    /// The step's name carries its sort order, so the run log shows the order the steps ran in. 2.0
    /// logs as "Step2" and 1.5 as "Step1.5".
    /// </summary>
    private sealed class ServiceStep(double sortOrder, List<string> ran) : IStartupConfigureService
    {
        public string GetName() => "Step" + sortOrder;
        public string GetModuleName() => "Base";
        public double GetSortOrder() => sortOrder;
        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams) => ran.Add(GetName());
    }

    /// <summary>
    /// A bare environment, so the handler can be built without a real host.
    /// </summary>
    private sealed class Environment : IWebHostEnvironment
    {
        public string EnvironmentName { get; set; } = "Development";
        public string ApplicationName { get; set; } = "Test";
        public string WebRootPath { get; set; } = "";
        public IFileProvider WebRootFileProvider { get; set; } = new NullFileProvider();
        public string ContentRootPath { get; set; } = "";
        public IFileProvider ContentRootFileProvider { get; set; } = new NullFileProvider();
    }

    [Fact]
    public void BothHandlers_RunStepsBySortOrder_AndRefuseAStepWithoutOne()
    {
        var ran = new List<string>();
        var services = new ServiceCollection();
        var serviceHandler = new StartupConfigureServiceHandler(services, new Environment(), new ConfigurationItemsContainer(), "", NullLogger.Instance,
            new AppSettings(), new ApplicationConfig(), null!);
        // The steps are added as 2.0 and then 1.5. A passing assert therefore proves they were
        // sorted, not run in the order they were added.
        serviceHandler.AddServiceRange([new ServiceStep(2.0, ran), new ServiceStep(1.5, ran)]);
        serviceHandler.ConfigureServices();
        Assert.Equal(["Step1.5", "Step2"], ran);

        ran.Clear();
        // The application handler is built over the same collection the service steps ran against.
        var app = new ApplicationBuilder(services.AddLogging().BuildServiceProvider());
        var applicationHandler = new StartupConfigureApplicationHandler(app, null!, new ConfigurationItemsContainer(), new ApplicationConfig(), null!, new AppSettings(), "", CancellationToken.None);
        // The steps are added as 1.65, 1.5, 1.6 and must run as 1.5, 1.6, 1.65.
        applicationHandler.AddApplicationDelegate("Endpoints", 1.65, () => ran.Add("Endpoints"));
        applicationHandler.AddApplicationDelegate("Routing", 1.5, () => ran.Add("Routing"));
        applicationHandler.AddApplicationDelegate("Auth", 1.6, () => ran.Add("Auth"));
        applicationHandler.ConfigureApplications();
        Assert.Equal(["Routing", "Auth", "Endpoints"], ran);

        // A sort order of 0 is not positive, so the next run must fail. The handler still holds
        // the two earlier steps as well.
        serviceHandler.AddServiceRange([new ServiceStep(0, ran)]);
        Assert.ThrowsAny<Exception>(() => serviceHandler.ConfigureServices());
    }

    [Fact]
    public async Task AStepRemovedAtOneStart_IsRevivedWhenDeclaredAgain()
    {
        using var db = new BaseCoreDb();
        // The step is declared as a service step with an undefined order. Only its presence at
        // each start matters here.
        var step = new RegisteredStartupConfigureItemModel("Cors", 1.1, "Base", ConfigSortableType.StartupConfigureService, ConfigSortableOrder.Undefined);
        Task<RegisteredStartupConfigureItemSaveResult> Start(params RegisteredStartupConfigureItemModel[] items) =>
            new RegisteredStartupConfigureItemService(db.NewContext(), new UtcDateTimeProvider()).SaveAsync(new RegisteredStartupConfigureSaveModel { Items = [.. items] });

        // The first start registers the step.
        await Start(step);
        // A start that declares nothing marks the stored step deleted, which counts as one deleted
        // item.
        Assert.Equal(1, (await Start()).NumberOfDeletedItems);
        // Declaring the step again counts as a modification, not an addition. It also clears
        // DeletedUtc, so exactly one row remains.
        Assert.Equal(1, (await Start(step)).NumberOfModifiedItems);
        Assert.Null(Assert.Single(db.NewContext().RegisteredStartupConfigureItems).DeletedUtc);
    }
}
