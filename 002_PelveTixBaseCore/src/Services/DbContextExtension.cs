/*
 * Seeds the database at startup: it builds a DataInjectorManager over the context with the base
 * foundation, demo and test injectors, then adds foundation data in every environment and, outside
 * production, demo data for the given test tenant.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.DataImporters;

namespace PelveTix.Base.Core.Services
{
    public static class DbContextExtension
    {
        public static void EnsureSeeded(
            this DbContext context, 
            IHostingEnvironment env, 
            ILogger logger, 
            string testTenantId,
            IConfigEntities configEntities,
            DbExtraDependencies dbExtraDependencies)
        {
            // The context is cast to DatabaseManager, so passing any other DbContext type throws
            // InvalidCastException here.
            DataInjectorManager dataInjector = new DataInjectorManager(
                (DatabaseManager)context,
                DateTime.UtcNow.Date,
                logger,
                foundationInjectors: new List<IFoundationDataInjector_Old>() { new BaseFoundationDataInjectorOld() },
                demoInjectors: new List<IDataInjector>() { new BaseDemoDataInjector() },
                testInjectors: new List<IDataInjector>() { new BaseTestDataInjector() },
                configEntities: configEntities,
                dbExtraDependencies);

            dataInjector.AddFoundationData(baselineDateUtc: DateTime.UtcNow);

            // IsProduction compares the hosting environment name, so Development, Staging or any
            // other name gets demo data.
            if(!env.IsProduction())
            {
                dataInjector.AddDemoData(testTenantId: testTenantId, baselineDateUtc: DateTime.UtcNow);
            }
        }
    }
}
