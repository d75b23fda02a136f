/*
 * Root GraphQL subscription type named "Subscription". It passes itself to each injected
 * IBaseSubscription through Add, in enumeration order.
 */
using System.Collections.Generic;

using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
  public class BaseSubscription : ObjectGraphType<object>
  {
    #region "methods"

    #region constructors and destructors

    public BaseSubscription(IEnumerable<IBaseSubscription> queries)
    {
      Name = "Subscription";
      foreach(IBaseSubscription graphQlQuery in queries)
      {
        graphQlQuery.Add(this);
      }
    }

    #endregion

    #endregion
  }
}
