// Stands in for GraphQL.NET 2's GraphQL.Types.ResolveFieldContext<TSource>, which the resolvers and
// handlers take: a copy of GraphQL 8's field context with the old instance members.
using System.Collections.Generic;
using System.Linq;

namespace GraphQL.Types
{
    public class ResolveFieldContext<TSource> : global::GraphQL.ResolveFieldContext<TSource>
    {
        public ResolveFieldContext(IResolveFieldContext context) : base(context)
        {
        }

        /// <summary>The argument values by name, as GraphQL.NET 2 gave them.</summary>
        public new Dictionary<string, object> Arguments => base.Arguments?.ToDictionary(x => x.Key, x => x.Value.Value) ?? new Dictionary<string, object>();

        public TType GetArgument<TType>(string name, TType defaultValue = default)
        {
            return ResolveFieldContextExtensions.GetArgument(this, name, defaultValue);
        }
    }
}
