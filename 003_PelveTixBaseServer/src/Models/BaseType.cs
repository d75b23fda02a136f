/*
 * Wraps any BaseModel<T> as a GraphQL object exposing its List and NbrOfRows properties, with each
 * graph type inferred from the property type.
 */
using PelveTix.Base.Core.Models;
using PelveTix.Auth.Contract;
using GraphQL.Types;

namespace PelveTix.Base.Server.Models
{
    public class BaseType<T> : ObjectGraphType<BaseModel<T>>
    {
        #region Constructors and Destructors

        public BaseType()
        {
            Field(b => b.List);
            Field(b => b.NbrOfRows);
        }

        #endregion Constructors and Destructors
    }
}
