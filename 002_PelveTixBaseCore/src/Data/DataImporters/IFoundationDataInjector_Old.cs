/*
 * Contract for foundation data injectors, with the same arguments as IDataInjector except the
 * tenant ID, which DataInjectorManager.AddFoundationData does not supply.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public interface IFoundationDataInjector_Old
    {
        void InjectData(IStorage storage, DateTime baselineDate, ILogger logger, IConfigEntities configEntities, DbExtraDependencies dbExtraDependencies);
    }
}
