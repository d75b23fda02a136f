/*
 * Implements IDataInjector for the Base module's test data with an empty body, so InjectData
 * receives the storage, date, tenant and config but changes nothing.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public class BaseTestDataInjector : IDataInjector
    {
        #region IDataInjector

        public void InjectData(IStorage storage, DateTime baselineDate, ILogger logger, string tenantId, IConfigEntities configEntities,
            DbExtraDependencies dbExtraDependencies)
        {


        }

        #endregion
    }
}
