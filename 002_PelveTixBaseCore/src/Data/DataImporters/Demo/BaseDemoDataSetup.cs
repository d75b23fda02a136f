/*
 * Implements IDemoDataSetup with sort order 1 and empty RestoreDemoData and InjectDemoData
 * methods, so running it through demo setup changes no data.
 */
using System;
using PelveTix.Shared.Core.Data.Demo;

namespace PelveTix.Base.Core.Data.DataImporters.Demo
{
    public class BaseDemoDataSetup : IDemoDataSetup
    {
        #region IDemoDataSetup

        public double GetSortOrder()
        {
            return 1;
        }

        public void RestoreDemoData(IServiceProvider serviceProvider)
        {
        }

        public void InjectDemoData(IServiceProvider serviceProvider)
        {
        }

        #endregion
    }
}
