using System;

namespace PelveTix.Shared.Core.Data.Demo
{
    // Class for creating demo data.
    public interface IDemoDataSetup
    {
        /// <summary>
        /// Demo setups are ordered by GetSortOrder. Both methods resolve their services from the
        /// provider they are given.
        /// </summary>
        double GetSortOrder();

        void RestoreDemoData(IServiceProvider serviceProvider);
        void InjectDemoData(IServiceProvider serviceProvider);
    }
}
