using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Services.Journal;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Services;

/// <summary>
/// Registers the journal service behind the journal pages and the journal hub.
/// </summary>
public class JournalConfigureService : IStartupConfigureService, IConfigSortable
{
    public string GetModuleName() => "Base";

    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder() => 2.5;

    public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
    {
        // Transient means every resolution gets a new JournalService, so nothing kept in one is
        // shared between the journal pages and the hub.
        startupConfigureServiceParams.Services.AddTransient<IJournalService, JournalService>();
    }
}
