/*
 * A string-keyed object dictionary that also carries a settable ClaimsPrincipal and the request
 * header dictionary.
 */
using System.Security.Claims;

using Microsoft.AspNetCore.Http;

namespace PelveTix.Shared.Server.Code.Context
{
  public class GraphQLUserContext : System.Collections.Generic.Dictionary<string, object>
  {
    #region "properties"

    public ClaimsPrincipal User { get; set; }
    public IHeaderDictionary HeaderDictionary { get; set; }

    #endregion
  }
}
