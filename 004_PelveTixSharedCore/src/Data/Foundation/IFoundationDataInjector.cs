/*
 * A sortable step that injects base data using services from the provider, the loaded config
 * entities, a logger and a baseline date.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
namespace PelveTix.Shared.Core.Data.Foundation
{
    public interface IFoundationDataInjector : IConfigSortable
    {
        void Inject(IServiceProvider serviceProvider, IConfigEntities configEntities, ILogger logger, DateTime baselineDate);
    }
}
