/*
 * Runs three groups of data injectors against one IStorage: foundation, demo and test. The
 * constructor keeps the storage, default baseline date, logger, config entities, extra
 * dependencies and the three injector lists. Each Add method walks its own list in list order and
 * passes that shared context to every injector, and only the demo and test paths pass a tenant ID.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Services;

namespace PelveTix.Base.Core.Data.DataImporters
{
    public class DataInjectorManager
    {
        #region Fields

        private readonly IStorage _storage;
        /// <summary>
        /// This default baseline is passed to injectors whenever a method is called without its own
        /// date.
        /// </summary>
        private readonly DateTime _baselineDateUtc;
        private readonly ILogger _logger;

        private readonly List<IFoundationDataInjector_Old> _foundationInjectors;
        private readonly List<IDataInjector> _demoInjectors;
        private readonly List<IDataInjector> _testInjectors;
        private readonly IConfigEntities _configEntities;
        private readonly DbExtraDependencies _extraDependencies;

        #endregion

        #region Constructors

        public DataInjectorManager(IStorage storage, DateTime baselineDateUtc, ILogger logger, List<IFoundationDataInjector_Old> foundationInjectors, 
            List<IDataInjector> demoInjectors, List<IDataInjector> testInjectors, IConfigEntities configEntities, DbExtraDependencies extraDependencies)
        {
            _storage = storage;
            _baselineDateUtc = baselineDateUtc;
            _logger = logger;
            _foundationInjectors = foundationInjectors;
            _demoInjectors = demoInjectors;
            _testInjectors = testInjectors;
            _configEntities = configEntities;
            _extraDependencies = extraDependencies;
        }

        #endregion

        #region Public interface

        /// <summary>
        /// A non-null argument replaces the stored baseline for this call only:
        /// AddFoundationData(d) passes d, and AddFoundationData() passes the constructor's date.
        /// Foundation injectors receive no tenant ID.
        /// </summary>
        public void AddFoundationData(DateTime? baselineDateUtc = null)
        {
            foreach (var foundationInjector in _foundationInjectors)
            {
                foundationInjector.InjectData(_storage, baselineDateUtc ?? _baselineDateUtc, _logger, _configEntities, _extraDependencies);
            }
        }

        public void AddDemoData(string testTenantId, DateTime? baselineDateUtc = null)
        {
            foreach (var demoInjector in _demoInjectors)
            {
                demoInjector.InjectData(_storage, baselineDateUtc ?? _baselineDateUtc, _logger, testTenantId, _configEntities, _extraDependencies);
            }
        }

        /// <summary>
        /// This works like AddDemoData but walks the test injector list, in the order of the list
        /// given to the constructor.
        /// </summary>
        public void AddTestData(string testTenantId, DateTime? baselineDateUtc = null)
        {
            foreach (var testInjector in _testInjectors)
            {
                testInjector.InjectData(_storage, baselineDateUtc ?? _baselineDateUtc, _logger, testTenantId, _configEntities, _extraDependencies);
            }
        }

        #endregion

        #region Public Propterties

        /// <summary>
        /// This is static readonly rather than const, so code in other assemblies reads its value
        /// at run time instead of copying it at compile time.
        /// </summary>
        public static readonly int DefaultRandomSeed = 220;

        #endregion

    }
}
