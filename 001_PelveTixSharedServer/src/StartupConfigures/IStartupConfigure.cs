/*
 * Bundles a module's startup: the service and application configure steps it contributes, plus its
 * changes to the Swagger generator and Swagger UI options.
 */
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;
using System.Collections.Generic;

namespace PelveTix.Shared.Server.StartupConfigures;

public interface IStartupConfigure
{
    IEnumerable<IStartupConfigureService> GetConfigureServices();

    IEnumerable<IStartupConfigureApplication> GetConfigureApplications();

    void ApplySwaggerGenOptions(SwaggerGenOptions options);

    void ApplySwaggerUiOptions(SwaggerUIOptions options);
}
