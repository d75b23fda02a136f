/*
 * Holds the registered IDemoDataSetup instances and hands them out sorted by ascending
 * GetSortOrder. OrderBy is stable, so setups with equal orders keep their list order, and each
 * call returns a new list.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Core.Data.Demo;

namespace PelveTix.Base.Core.Data.DataImporters.Demo
{
    public class DemoDataSetupCollection
    {
        #region Fields

        private readonly IList<IDemoDataSetup> _demoDataSetups;

        #endregion

        #region Constructors

        public DemoDataSetupCollection(IList<IDemoDataSetup> demoDataSetups)
        {
            _demoDataSetups = demoDataSetups;
        }

        #endregion

        #region Public Interface

        public IList<IDemoDataSetup> GetOrderedSetups()
        {
            return _demoDataSetups.OrderBy(x => x.GetSortOrder()).ToList();
        }

        #endregion
    }
}
