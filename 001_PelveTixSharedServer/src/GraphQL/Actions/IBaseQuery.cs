/*
 * Lets implementers receive any ComplexGraphType through a generic Add method.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
    public interface IBaseQuery
    {
        void Add<T>(ComplexGraphType<T> complexGraphType);
    }
}
