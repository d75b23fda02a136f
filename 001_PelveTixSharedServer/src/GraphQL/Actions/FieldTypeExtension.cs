/*
 * Extension that adds two optional integer arguments, skip and take, to a GraphQL field.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Actions
{
  public static class FieldTypeExtension
  {
    #region "methods"

    #region public

    public static void ApplySkipTakeFunctions(this FieldType ftype)
    {
      // Creates the argument collection when it is absent, so a field defined without arguments
      // can still receive paging.
      ftype.Arguments = ftype.Arguments ?? new QueryArguments();
      ftype.Arguments.Add(new QueryArgument<IntGraphType>
      {
        Name = "skip",
        Description = "How many rows to skip"
      });

      ftype.Arguments.Add(new QueryArgument<IntGraphType>
      {
        Name = "take",
        Description = "How many rows to take"
      });
    }

    #endregion

    #endregion
  }
}
