/*
 * An IConfigSortable resolver registers its services for an environment mode and reports its
 * DependencyType, either normal or physical files.
 */
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;

namespace PelveTix.Shared.Server.Dependencies;

public interface IDependencyResolver : IConfigSortable
{
    void Register(IServiceCollection services, EnvironmentMode environmentMode);

    DependencyType GetDependencyType();
}
