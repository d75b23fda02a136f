// Stands in for GraphQL.NET 2's GraphQL.Subscription.ResolveEventStreamContext, the context a
// subscription's event stream resolver takes.
namespace GraphQL.Subscription
{
    public class ResolveEventStreamContext : ResolveFieldContext
    {
        public ResolveEventStreamContext(IResolveFieldContext context) : base(context)
        {
        }
    }
}
