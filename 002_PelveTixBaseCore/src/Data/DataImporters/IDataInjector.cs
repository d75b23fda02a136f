/*
 * Contract for tenant-scoped data injectors: InjectData receives the storage, a baseline date, a
 * logger, a test tenant ID, config entities and extra dependencies.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public interface IDataInjector
    {
        void InjectData(IStorage storage, DateTime baselineDate, ILogger logger, string testTenantId, IConfigEntities configEntities, DbExtraDependencies dbExtraDependencies);
    }
}
