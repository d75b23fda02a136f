/*
 * Implements IDataInjector for the Base module's demo data with an empty body, so InjectData
 * ignores all of its arguments and writes nothing to storage.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public class BaseDemoDataInjector : IDataInjector
    {
        #region IDataInjector

        public void InjectData(IStorage storage, DateTime baselineDate, ILogger logger, string tenantId, IConfigEntities configEntities,
            DbExtraDependencies dbExtraDependencies)
        {

        }

        #endregion
    }
}
