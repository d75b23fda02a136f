/*
 * Implements IFoundationDataInjector_Old for the Base module with an empty body, so InjectData
 * reads none of its arguments and leaves storage unchanged when it is called.
 */
using System;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public class BaseFoundationDataInjectorOld : IFoundationDataInjector_Old
    {
        #region IFoundationDataInjector_Old

        public void InjectData(IStorage storage, DateTime baselineDate, ILogger logger,
            IConfigEntities configEntities, DbExtraDependencies dbExtraDependencies)
        {

        }

        #endregion
    }
}
