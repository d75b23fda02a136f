using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Base.Server.Configuration;

/// <summary>
/// Puts a database update configure written against the shared core's interface (which takes the
/// hosting environment) into the container's list, whose interface takes the environment mode.
/// </summary>
public class SharedCoreDatabaseUpdateConfigure : PelveTix.Shared.Server.Configuration.IDatabaseUpdateConfigure
{
    private readonly IDatabaseUpdateConfigure _databaseUpdateConfigure;

    public SharedCoreDatabaseUpdateConfigure(IDatabaseUpdateConfigure databaseUpdateConfigure)
    {
        _databaseUpdateConfigure = databaseUpdateConfigure;
    }

    public string GetModuleName() => "Base";

    public string GetName() => _databaseUpdateConfigure.GetType().Name;

    public double GetSortOrder() => _databaseUpdateConfigure.GetSortOrder();

    public void Update(IApplicationBuilder app, EnvironmentMode environmentMode, ILogger logger, string testTenantId, IConfigEntities configEntities)
    {
#pragma warning disable CS0618 // the shared core's interface takes the older hosting environment type
        var hostingEnvironment = app.ApplicationServices.GetService<Microsoft.AspNetCore.Hosting.IHostingEnvironment>();
#pragma warning restore CS0618
        _databaseUpdateConfigure.Update(app, hostingEnvironment, logger, testTenantId, configEntities);
    }
}
