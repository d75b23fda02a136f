/*
 * Root GraphQL mutation type named "Mutation". Each injected IBaseMutation is handed this instance
 * through Add. The parameterless constructor leaves it unnamed and empty.
 */
using System.Collections.Generic;

using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
  public class BaseMutation : ObjectGraphType<object>
  {
    #region "methods"

    #region constructors and destructors

    public BaseMutation(IEnumerable<IBaseMutation> mutations)
    {
      Name = "Mutation";
      foreach(IBaseMutation graphQlMutation in mutations)
      {
        graphQlMutation.Add(this);
      }
    }

    public BaseMutation()
    {
    }

    #endregion

    #endregion
  }
}
