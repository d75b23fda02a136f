/*
 * Registers the GraphQL server services with metrics enabled and a user context built for each
 * request.
 */
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.StartupConfigures;
using GraphQL.Server;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class GraphQLStartupConfigureService : BaseStartupConfigureItem, IStartupConfigureService
    {
        #region Public Methods and Operators

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            // For each request, the builder creates a GraphQLUserContext holding the authenticated
            // user and the request headers, so resolvers can read both from their execution
            // context.
            startupConfigureServiceParams.Services
                .AddGraphQL(
                    options =>
                        {
                            options.EnableMetrics = true;
                            // Exception details reach clients in every hosting environment whose
                            // name is not Production, such as Development or Staging.
                            options.ExposeExceptions = !startupConfigureServiceParams.HostingEnvironment.IsProduction();
                            options.SetFieldMiddleware = true;
                        }).AddUserContextBuilder(context => new GraphQLUserContext
                                                                   {
                                                                       User = context.User,
                                                                       HeaderDictionary = context.Request.Headers
                                                                   });
        }

        #endregion Methods
    }
}
