// Stands in for GraphQL.NET 2's ComplexGraphType.Field<TGraphType>(name, description, arguments,
// resolve) whose resolver takes a ResolveFieldContext<TSource>; a resolver may return a Task.
using System;
using System.Threading.Tasks;
using GraphQL.Resolvers;

namespace GraphQL.Types
{
    public static class ComplexGraphTypeExtensions
    {
        public static FieldType Field<TGraphType>(this IComplexGraphType complexGraphType, string name, string description = null, QueryArguments arguments = null, Func<ResolveFieldContext<object>, object> resolve = null, string deprecationReason = null)
            where TGraphType : IGraphType
        {
            return complexGraphType.AddField(new FieldType
            {
                Name = name,
                Description = description,
                DeprecationReason = deprecationReason,
                Type = typeof(TGraphType),
                Arguments = arguments,
                Resolver = resolve == null ? null : new FuncFieldResolver<object>(context => ResolveAsync(resolve(new ResolveFieldContext<object>(context)))),
            });
        }

        /// <summary>Awaits a Task result and gives its value; any other result is given as it is.</summary>
        private static async ValueTask<object> ResolveAsync(object result)
        {
            if (result is not Task task)
            {
                return result;
            }

            await task;
            return task.GetType().GetProperty(nameof(Task<object>.Result))?.GetValue(task);
        }
    }
}
