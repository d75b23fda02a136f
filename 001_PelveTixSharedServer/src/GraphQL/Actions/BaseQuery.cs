/*
 * Root GraphQL query type named "Query". It passes itself to each injected IBaseQuery through Add,
 * in enumeration order.
 */
using System.Collections.Generic;

using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
  public class BaseQuery : ObjectGraphType<object>
  {
    #region "methods"

    #region constructors and destructors

    public BaseQuery(IEnumerable<IBaseQuery> queries)
    {
      Name = "Query";
      foreach(IBaseQuery graphQlQuery in queries)
      {
        graphQlQuery.Add(this);
      }
    }

    #endregion

    #endregion
  }
}
