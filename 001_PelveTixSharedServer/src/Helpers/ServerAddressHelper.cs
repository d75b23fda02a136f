using Microsoft.AspNetCore.Http;

namespace PelveTix.Shared.Server.Helpers;

public class ServerAddressHelper
{
    public static string GetServerAddress(HttpRequest httpRequest)
    {
        var result = string.Empty;

        if (httpRequest is not null)
        {
            result = $"{httpRequest.Scheme}://{httpRequest.Host.Value}";
        }

        return result;
    }
}
