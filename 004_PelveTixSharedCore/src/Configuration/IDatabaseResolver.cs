/*
 * A sortable item that registers database services into the DI container from a connection string
 * and a compatibility level.
 */
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
namespace PelveTix.Shared.Core.Configuration
{
    public interface IDatabaseResolver : IConfigSortable
    {
        void Register(IServiceCollection services, string connectionString, int compatibilityLevel);
    }
}
