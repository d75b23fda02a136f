using System.Net;
using System.Net.Http.Json;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// The local users of the LocalRemoteAuthServer mode, asked of the remote auth server at
/// AuthSettings.AuthServerUrl over HTTP with JSON bodies:
/// POST api/users/validate {userName, password} (200 valid, 401 not),
/// GET api/users/by-name/{userName}, GET api/users/{userId}/accounts, GET api/users?tenantId=,
/// GET api/users/count?tenantId=, GET api/tenants/{tenantId}/customfields and POST api/users
/// (register).
/// </summary>
public class AuthLocalRemoteUserService : IAuthLocalRemoteUserService
{
    /// <summary>
    /// One client is shared by every instance, so connections are reused across calls.
    /// </summary>
    private static readonly HttpClient HttpClient = new HttpClient();

    private readonly Uri _authServerUri;

    public AuthLocalRemoteUserService(AppSettings appSettings)
    {
        var authServerUrl = appSettings.AuthSettings.AuthServerUrl ?? string.Empty;
        _authServerUri = new Uri(authServerUrl.EndsWith("/") ? authServerUrl : authServerUrl + "/");
    }

    public ServiceStatus ValidateUser(string username, string password)
    {
        try
        {
            // Blocks the calling thread until the server answers.
            using var response = HttpClient.PostAsJsonAsync(GetUri("api/users/validate"), new { userName = username, password })
                .ConfigureAwait(false).GetAwaiter().GetResult();
            // 401 is the server's "not valid" answer. Any other failing status throws and comes
            // back as a failed status with its exception.
            if (response.StatusCode != HttpStatusCode.Unauthorized)
            {
                response.EnsureSuccessStatusCode();
            }

            return new ServiceStatus(username, response.IsSuccessStatusCode);
        }
        catch (Exception exception)
        {
            return new ServiceStatus(username, "Failed to validate the user at the auth server!", exception);
        }
    }

    public Tuple<ServiceStatus, AuthSharedUserModel> GetUserInfo(string username, bool throwException = false)
    {
        try
        {
            // Escaping keeps a name with "/" or "?" in one path segment. Null is sent as empty.
            var user = Get<AuthSharedUserModel>("api/users/by-name/" + Uri.EscapeDataString(username ?? string.Empty));
            // A 404 gives a null user and a status that is not OK.
            return Tuple.Create(new ServiceStatus(username, user != null), user!);
        }
        catch (Exception exception)
        {
            if (throwException)
            {
                throw;
            }

            return Tuple.Create(new ServiceStatus(username, "Failed to get the user from the auth server!", exception), (AuthSharedUserModel)null!);
        }
    }

    public IEnumerable<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
    {
        // An unknown tenant (404) yields an empty list.
        return Get<List<AuthSharedUserBaseModel>>("api/users?tenantId=" + Uri.EscapeDataString(tenantId ?? string.Empty)) ?? new List<AuthSharedUserBaseModel>();
    }

    public AuthSharedUserAccountsModel GetUserAccounts(string userId)
    {
        return Get<AuthSharedUserAccountsModel>("api/users/" + Uri.EscapeDataString(userId ?? string.Empty) + "/accounts")!;
    }

    public int GetAllActiveUsersCount(string tenantId = null)
    {
        // A 404 yields 0.
        return Get<int>("api/users/count?tenantId=" + Uri.EscapeDataString(tenantId ?? string.Empty));
    }

    public IEnumerable<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
    {
        return Get<List<AuthCustomFieldModel>>("api/tenants/" + Uri.EscapeDataString(tenantId ?? string.Empty) + "/customfields") ?? new List<AuthCustomFieldModel>();
    }

    public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
    {
        // No status is tolerated here: every failing status, 404 included, throws to the caller.
        using var response = HttpClient.PostAsJsonAsync(GetUri("api/users"), registerUser).ConfigureAwait(false).GetAwaiter().GetResult();
        response.EnsureSuccessStatusCode();
        return response.Content.ReadFromJsonAsync<RegisterUserReturnModel>().ConfigureAwait(false).GetAwaiter().GetResult()!;
    }

    /// <summary>
    /// The answer's JSON as T; default when the server does not know the item (404).
    /// </summary>
    private T? Get<T>(string relativeUrl)
    {
        using var response = HttpClient.GetAsync(GetUri(relativeUrl)).ConfigureAwait(false).GetAwaiter().GetResult();
        // Only 404 maps to default. Other failing statuses throw HttpRequestException.
        if (response.StatusCode == HttpStatusCode.NotFound)
        {
            return default;
        }

        response.EnsureSuccessStatusCode();
        return response.Content.ReadFromJsonAsync<T>().ConfigureAwait(false).GetAwaiter().GetResult();
    }

    private Uri GetUri(string relativeUrl)
    {
        return new Uri(_authServerUri, relativeUrl);
    }
}
