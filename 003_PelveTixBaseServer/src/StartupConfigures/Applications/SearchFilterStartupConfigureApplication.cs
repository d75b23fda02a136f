/*
 * At application start, creates the search index and then the advanced filter index, resolving
 * both configurations from a temporary DI scope.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Server.StartupConfigures;

namespace PelveTix.Base.Server.StartupConfigures.Applications
{
    public class SearchFilterStartupConfigureApplication : BaseStartupConfigureItem, IStartupConfigureApplication
    {
        #region Public Methods and Operators

        public void Configure(StartupConfigureApplicationParams startupConfigureApplicationParams)
        {
            // A scope is created so that scoped services can be resolved outside a request; when
            // the using block ends, disposing the scope also disposes the disposable services it
            // created.
            using (IServiceScope serviceScope = startupConfigureApplicationParams.ApplicationBuilder.ApplicationServices.GetRequiredService<IServiceScopeFactory>().CreateScope())
            {
                var searchConfiguration = serviceScope.ServiceProvider.GetService<ISearchConfiguration>();
                searchConfiguration.CreateIndex();

                // Runs only after the search index call returns, so an exception there leaves this
                // index uncreated.
                var advancedFilterConfiguration = serviceScope.ServiceProvider.GetService<IAdvancedFilterConfiguration>();
                advancedFilterConfiguration.CreateIndex();
            }
        }

        #endregion Methods
    }
}
