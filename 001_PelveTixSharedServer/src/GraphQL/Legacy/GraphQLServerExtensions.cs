// Stands in for GraphQL.Server 3's services.AddGraphQL(Action<GraphQLOptions>) and the builder's
// AddUserContextBuilder: sets up GraphQL 8 to serve BaseSchema with those options.
using System;
using System.Collections.Generic;
using GraphQL.DI;
using GraphQL.Instrumentation;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace GraphQL.Server
{
    public class GraphQLOptions
    {
        public bool EnableMetrics { get; set; }
        public bool ExposeExceptions { get; set; }
        public bool SetFieldMiddleware { get; set; }
    }

    public class GraphQLServerBuilder
    {
        private readonly IGraphQLBuilder _builder;

        public GraphQLServerBuilder(IGraphQLBuilder builder)
        {
            _builder = builder;
        }

        public GraphQLServerBuilder AddUserContextBuilder<TUserContext>(Func<HttpContext, TUserContext> creator)
            where TUserContext : class, IDictionary<string, object>
        {
            ServerGraphQLBuilderExtensions.AddUserContextBuilder(_builder, creator);
            return this;
        }
    }

    public static class GraphQLServerExtensions
    {
        public static GraphQLServerBuilder AddGraphQL(this IServiceCollection services, Action<GraphQLOptions> configureOptions)
        {
            var options = new GraphQLOptions();
            // A null configureOptions leaves all three options false.
            configureOptions?.Invoke(options);

            // Transient, and each instance wraps the provider it is resolved from, so scoped
            // services come from the caller's scope.
            services.AddTransient<IDependencyResolver>(serviceProvider => new DependencyResolver(serviceProvider));
            IGraphQLBuilder graphQLBuilder = null;
            // The callback runs inside this call, so graphQLBuilder is set before it is wrapped
            // below.
            MicrosoftDIGraphQLBuilderExtensions.AddGraphQL(services, builder => graphQLBuilder = builder
                .AddSelfActivatingSchema<BaseSchema>()
                .AddSystemTextJson()
                .AddErrorInfoProvider(errorOptions => errorOptions.ExposeExceptionDetails = options.ExposeExceptions)
                .ConfigureExecutionOptions(executionOptions => executionOptions.EnableMetrics = options.EnableMetrics)
                .UseMiddleware<InstrumentFieldsMiddleware>(options.SetFieldMiddleware));
            return new GraphQLServerBuilder(graphQLBuilder);
        }
    }
}
