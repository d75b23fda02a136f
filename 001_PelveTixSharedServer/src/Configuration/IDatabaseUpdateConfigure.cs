/*
 * Contract for a database update step. It receives the application builder, the environment mode,
 * a logger, a test tenant id and the config entities, and it is IConfigSortable.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Configuration
{
    public interface IDatabaseUpdateConfigure : IConfigSortable
    {
        void Update(IApplicationBuilder app, EnvironmentMode environmentMode,
            ILogger logger, string testTenantId, IConfigEntities configEntities);
    }
}
