/*
 * Assembles the GraphQL schema from the root query and mutation. The subscription root is set only
 * when the resolver yields at least one IBaseSubscription; otherwise Subscription stays unset.
 */
using System.Collections.Generic;
using System.Linq;

using GraphQL;
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
  public class BaseSchema : Schema
  {
    #region "methods"

    #region constructors and destructors

    public BaseSchema(BaseQuery query, BaseMutation mutation, BaseSubscription subscription, IDependencyResolver resolver) : base(resolver)
    {
      Query = query;
      Mutation = mutation;
      IEnumerable<IBaseSubscription> subscriptions = resolver.Resolve<IEnumerable<IBaseSubscription>>();
      if(subscriptions.Any())
      {
        Subscription = subscription;
      }
    }

    #endregion

    #endregion
  }
}
