using Newtonsoft.Json;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Shared.Server.Authorization
{
    /// <summary>
    /// Writes an error as the JSON body of a refused request: {"Error":{"Message","Type","Code","ErrorSubcode"}}.
    /// </summary>
    public static class CustomResponseErrorHelper
    {
        public static string GetResponseErrorAsString(ResponseErrorType type, string message)
        {
            return GetResponseErrorAsString(new CustomResponseError(type, message));
        }

        public static string GetResponseErrorAsString(CustomResponseError error)
        {
            return JsonConvert.SerializeObject(new CustomResponseErrorMessage { Error = error });
        }
    }
}
