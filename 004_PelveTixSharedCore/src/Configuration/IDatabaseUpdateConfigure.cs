using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;

namespace PelveTix.Shared.Core.Configuration
{
    // Runs on startup to update database manually controlled
    public interface IDatabaseUpdateConfigure
    {
        /// <summary>
        /// Implementations are expected to run in the order given by GetSortOrder.
        /// </summary>
        double GetSortOrder();

        /// <summary>
        /// testTenantId names the tenant used for test data. configEntities carries the loaded
        /// configuration.
        /// </summary>
        void Update(IApplicationBuilder app, IHostingEnvironment env, ILogger logger, string testTenantId,
            IConfigEntities configEntities);
    }
}
