using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.CustomExecutor;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Custom startup executors: per entity (tenant) orders of startup classes that replace the
    /// default order of a kind of configuration.
    /// </summary>
    public interface ICustomStartupExecutorService
    {
        /// <summary>
        /// The executor connected to entityId for configSortableType; null when there is none.
        /// </summary>
        CustomStartupExecutorConnectionModel? GetConnectionByEntityIdAndType(string entityId, ConfigSortableType configSortableType);
    }
}
