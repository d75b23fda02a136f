// Stands in for the remote auth server (a sign-in service) that the program's LocalRemoteAuthServer
// mode calls (AuthLocalRemoteUserService, at AuthSettings.AuthServerUrl). It answers from the same
// in-memory users the program defines (BaseAuthInMemoryTestData, BaseSampleAuthInMemoryTestData),
// so a user signs in with the same name and password in either mode.
using Microsoft.Extensions.Logging.Abstractions;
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

app.Run();

/// <summary>
/// The sign-in request's body.
/// </summary>
record Credentials(string UserName, string Password);
