/*
 * GraphQL input type "AdvancedFilterConditionFilter" with three optional fields: a string term, a
 * boolean has, and an entity from AdvancedFilterEntityEnum.
 */
using GraphQL.Types;

namespace PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter
{
  public class AdvancedFilterConditionFilterType : InputObjectGraphType
  {
    #region "methods"

    #region constructors and destructors

    public AdvancedFilterConditionFilterType()
    {
      Name = "AdvancedFilterConditionFilter";
      Field<StringGraphType>("term");
      Field<BooleanGraphType>("has");
      Field<AdvancedFilterEntityEnum>("entity");
    }

    #endregion

    #endregion
  }
}
