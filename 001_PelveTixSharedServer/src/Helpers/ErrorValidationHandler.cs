/*
 * Turns a list of error keys into GraphQL execution errors on the resolve context, using each key
 * as both message and code; a null list adds none.
 */
using System.Collections.Generic;
using GraphQL;
using GraphQL.Types;

namespace PelveTix.Shared.Server.Helpers
{
    public static class ErrorValidationHandler
    {
        public static void SetErrors<T>(this global::GraphQL.ResolveFieldContext<T> context, List<string> errorKeys)
        {
            if (errorKeys != null)
            {
                foreach (var item in errorKeys)
                {
                    context.Errors.Add(new ExecutionError(item) { Code = item });
                }
            }
        }
    }
}
