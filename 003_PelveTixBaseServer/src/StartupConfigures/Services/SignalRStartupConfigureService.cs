/*
 * Registers SignalR services for the base module. Its sort order starts at a default and can be
 * changed through SetSortOrder.
 */
using Microsoft.Extensions.DependencyInjection;

using System.Reflection;

using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.StartupConfigures;


namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class SignalRStartupConfigureService : IStartupConfigureService, IConfigSortable
    {
        /// <summary>
        /// Default order, replaced only by a non-null value passed to SetSortOrder.
        /// </summary>
        private double _sortOrder = 1.45;

        public string GetModuleName() => "Base";

        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

        public double GetSortOrder() => _sortOrder;

        /// <summary>
        /// Passing null, or no argument, keeps the current sort order.
        /// </summary>
        public void SetSortOrder(double? sortOrder = null)
        {
            if (sortOrder != null)
            {
                _sortOrder = (double)sortOrder;
            }
        }

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            startupConfigureServiceParams.Services.AddSignalR();
        }
    }
}
