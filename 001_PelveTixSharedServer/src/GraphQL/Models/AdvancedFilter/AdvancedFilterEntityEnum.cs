/*
 * GraphQL enum whose values are built in the constructor. Unknown comes first, then one value for
 * each injected IAdvancedFilterDataService, named after its EntityType and mapped to it.
 */
using System.Collections.Generic;

using GraphQL.Types;

using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Shared.Server.GraphQL.Models.AdvancedFilter
{
  public class AdvancedFilterEntityEnum : EnumerationGraphType
  {
    public AdvancedFilterEntityEnum(IEnumerable<IAdvancedFilterDataService> advancedFilterDataServices)
    {
      Name = "AdvancedFilterEntityEnum";
      Description = "Advanced filter entity enum";
      // Unknown is always added, so the enum has a value even with no services registered. Two
      // services sharing an EntityType add the same name twice.
      AddValue(LuceneEntityType.Unknown.ToString(), LuceneEntityType.Unknown.ToString(), LuceneEntityType.Unknown);
      foreach(IAdvancedFilterDataService service in advancedFilterDataServices)
      {
        AddValue(service.EntityType.ToString(), service.EntityType.ToString(), service.EntityType);
      }
    }
  }
}
