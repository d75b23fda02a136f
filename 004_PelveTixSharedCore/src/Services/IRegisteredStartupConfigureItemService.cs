using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Stores the registry of the startup configure items the modules declare.
    /// </summary>
    public interface IRegisteredStartupConfigureItemService
    {
        /// <summary>
        /// model holds the full list; stored items missing from it are deleted.
        /// </summary>
        Task<RegisteredStartupConfigureItemSaveResult> SaveAsync(RegisteredStartupConfigureSaveModel model, CancellationToken cancellationToken = default);
    }
}
