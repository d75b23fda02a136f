/*
 * An IConfigSortable application configure step that takes its inputs as one parameter object.
 */
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Shared.Server.StartupConfigures;

public interface IStartupConfigureApplication : IConfigSortable
{
    void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams);
}
