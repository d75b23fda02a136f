/*
 * An IConfigSortable service configure step that takes its inputs as one parameter object.
 */
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Shared.Server.StartupConfigures;

public interface IStartupConfigureService : IConfigSortable
{
    void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams);
}
