/*
 * A sortable, describable step that injects demo or test data for one tenant through the given
 * service provider, can restore that data, and reports its status.
 */
using System;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Data.Demo
{
    public interface IDemoTestDataSetup : IConfigSortableExtended
    {
        void RestoreData(IServiceProvider serviceProvider, string tenantId);

        void InjectData(IServiceProvider serviceProvider, string tenantId);

        DemoTestStatusType DemoTestStatusType { get; }
    }
}
