// Stands in for the remote auth server (a sign-in service) that the program's LocalRemoteAuthServer
// mode calls (AuthLocalRemoteUserService, at AuthSettings.AuthServerUrl). It answers from the same
// in-memory users the program defines (BaseAuthInMemoryTestData, BaseSampleAuthInMemoryTestData),
// so a user signs in with the same name and password in either mode. Its sync and role entity API
// (RestClientAuthService) answers from the same users, tenants and application as the program's
// LocalInMemory mode does, for a bearer token that its discovery document's token endpoint hands
// the application's clients (client credentials, as AuthClientAccessTokenManager asks for one).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Definitions.Master;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Base.Core.Services.AuthInMemory;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;

var appConfigDefinitionsMaster = new AppConfigDefinitionsMaster();
appConfigDefinitionsMaster.AddAppConfigDefintion(new SharedAppConfigDefinition());
appConfigDefinitionsMaster.Merge();

var authInMemoryData = new AuthInMemoryAppMasterTestData(appConfigDefinitionsMaster, NullLogger.Instance, new AuthInMemorySettings());
authInMemoryData.AuthInMemoryTestDataList.Add(new BaseAuthInMemoryTestData());
authInMemoryData.AuthInMemoryTestDataList.Add(new BaseSampleAuthInMemoryTestData());
authInMemoryData.Merge();

var users = new AuthInMemoryUserService(authInMemoryData);
var application = appConfigDefinitionsMaster.GetApplication();
var sync = AuthInMemoryClientAuthServiceFactory.Create(authInMemoryData, application);
// The access tokens handed out, with the time each expires.
var accessTokens = new ConcurrentDictionary<string, DateTime>();
const int accessTokenLifetimeSeconds = 3600;

var app = WebApplication.CreateBuilder(args).Build();

app.MapPost("/api/users/validate", (Credentials credentials) =>
    users.ValidateUserCredentials(credentials.UserName, credentials.Password).Item1.StatusOk ? Results.Ok() : Results.Unauthorized());

app.MapGet("/api/users/by-name/{userName}", (string userName) =>
{
    var user = users.GetUserCredentials(userName);
    return user.Item1.StatusOk ? Results.Ok(user.Item2) : Results.NotFound();
});

app.MapGet("/api/users/{userId}/accounts", (string userId) =>
{
    var accounts = users.GetUserAccounts(userId);
    return accounts.Item1.StatusOk ? Results.Ok(accounts.Item2) : Results.NotFound();
});

app.MapGet("/api/users", (string? tenantId) => Results.Ok(users.GetAllActiveUsers(tenantId ?? string.Empty)));

app.MapGet("/api/users/count", (string? tenantId) => Results.Ok(users.GetAllActiveUsersCount(string.IsNullOrEmpty(tenantId) ? null : tenantId)));

app.MapGet("/api/tenants/{tenantId}/customfields", (string tenantId) => Results.Ok(users.GetUserCustomFields(tenantId)));

app.MapPost("/api/users", (RegisterUserModel registerUser) => Results.Ok(users.RegisterUser(registerUser)));

// The issuer is the address the caller used, which the discovery client requires to be its authority.
app.MapGet("/.well-known/openid-configuration", (HttpRequest request) =>
{
    var issuer = $"{request.Scheme}://{request.Host}";
    return Results.Json(new Dictionary<string, object>
    {
        ["issuer"] = issuer,
        ["token_endpoint"] = issuer + "/connect/token",
        ["jwks_uri"] = issuer + "/.well-known/openid-configuration/jwks",
        ["grant_types_supported"] = new[] { "client_credentials" },
    });
});

// The tokens are opaque (checked against the list above), so no key signs them.
app.MapGet("/.well-known/openid-configuration/jwks", () => Results.Json(new { keys = Array.Empty<object>() }));

// A client of the application, by its id and secret (basic header or form), that may use the
// client credentials grant and every scope it asks for.
app.MapPost("/connect/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var (clientId, secret) = (form["client_id"].ToString(), form["client_secret"].ToString());
    if (AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var header) && header.Scheme == "Basic" && header.Parameter != null)
    {
        var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter)).Split(':', 2);
        (clientId, secret) = (WebUtility.UrlDecode(pair[0]), WebUtility.UrlDecode(pair.ElementAtOrDefault(1) ?? ""));
    }

    var client = application.ApplicationClients.FirstOrDefault(x => x.ClientId == clientId && x.Secret == secret);
    if (client == null || form["grant_type"] != "client_credentials" || !client.AllowedGrantTypes.Contains("client_credentials"))
    {
        return Results.Json(new { error = "invalid_client" }, statusCode: StatusCodes.Status400BadRequest);
    }

    var scope = form["scope"].ToString();
    if (scope.Split(' ', StringSplitOptions.RemoveEmptyEntries).Any(x => !client.AllowedScopes.Contains(x)))
    {
        return Results.Json(new { error = "invalid_scope" }, statusCode: StatusCodes.Status400BadRequest);
    }

    var token = Guid.NewGuid().ToString("N");
    accessTokens[token] = DateTime.UtcNow.AddSeconds(accessTokenLifetimeSeconds);
    return Results.Json(new { access_token = token, expires_in = accessTokenLifetimeSeconds, token_type = "Bearer", scope });
});

// The sync and role entity API answers only a bearer token handed out above and not yet expired.
var api = app.MapGroup("/api").AddEndpointFilter(async (context, next) =>
{
    var authorization = context.HttpContext.Request.Headers.Authorization.ToString();
    return authorization.StartsWith("Bearer ") && accessTokens.TryGetValue(authorization["Bearer ".Length..], out var expires) && expires > DateTime.UtcNow
        ? await next(context)
        : Results.Unauthorized();
});
api.MapPost("/sync/users", (UsersSyncParams usersSyncParams) => Results.Ok(sync.GetUsersSync(usersSyncParams)));
api.MapPost("/sync/tenants", (TenantsSyncParams tenantsSyncParams) => Results.Ok(sync.GetTenantSync(tenantsSyncParams)));
api.MapPost("/sync/applications", (ApplicationSyncParams applicationSyncParams) => Results.Ok(sync.GetApplicationsSync(applicationSyncParams)));
api.MapPost("/sync/groups", (GroupsSyncParams groupsSyncParams) => Results.Ok(sync.GetGroupsSync(groupsSyncParams)));
api.MapPut("/roles/{roleId}/entities", (string roleId, List<AuthRoleEntityAddUpdateModel> roleEntities) => Results.Ok(sync.HandleRoleEntities(roleEntities, roleId)));

app.Run();

/// <summary>
/// The sign-in request's body.
/// </summary>
record Credentials(string UserName, string Password);
