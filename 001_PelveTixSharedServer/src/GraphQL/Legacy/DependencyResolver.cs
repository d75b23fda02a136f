// Stands in for GraphQL.NET 2's GraphQL.IDependencyResolver and its service-provider resolver,
// which BaseSchema takes to find the registered subscriptions and to create its graph types.
using System;
using GraphQL.MicrosoftDI;
using Microsoft.Extensions.DependencyInjection;

namespace GraphQL
{
    public interface IDependencyResolver : IServiceProvider
    {
        T Resolve<T>();
    }

    public class DependencyResolver : IDependencyResolver
    {
        private readonly IServiceProvider _serviceProvider;

        public DependencyResolver(IServiceProvider serviceProvider)
        {
            // Graph types that nothing registers are created from their constructors.
            _serviceProvider = new SelfActivatingServiceProvider(serviceProvider);
        }

        public T Resolve<T>() => _serviceProvider.GetRequiredService<T>();

        public object GetService(Type serviceType) => _serviceProvider.GetService(serviceType);
    }
}
