using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Server.Configuration;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The tenant of an admin Blazor circuit, from the cookie or the user's last selection.
/// </summary>
public class AdminCircuitTests : IDisposable
{
    /// <summary>
    /// Acme is added active and Beta inactive; Beta serves the inactive last-selected case.
    /// </summary>
    private const string Acme = "PT_PelveTix_Tenant_Acme";
    private const string Beta = "PT_PelveTix_Tenant_Beta";

    private readonly AdminDb _db = new();
    private readonly AllowedTenantService _allowedTenants;
    private readonly UserTenantSelectionService _selections;

    public AdminCircuitTests()
    {
        _allowedTenants = new AllowedTenantService(_db.Factory(), NullLogger<AllowedTenantService>.Instance);
        _allowedTenants.Add(new AddAllowedTenantModel { TenantId = Acme, Description = "Acme Ltd", IsActive = true });
        _allowedTenants.Add(new AddAllowedTenantModel { TenantId = Beta, Description = "Beta Ltd", IsActive = false });
        _selections = new UserTenantSelectionService(_db.NewContext(), new UtcDateTimeProvider(), NullLogger<UserTenantSelectionService>.Instance);
    }

    public void Dispose() => _db.Dispose();

    /// <summary>
    /// A user "u1" with one "tid" claim per tenant. The "Cookies" authentication type makes the
    /// identity authenticated.
    /// </summary>
    private static ClaimsPrincipal User(params string[] tenantIds) =>
        new(new ClaimsIdentity(new[] { new Claim("userid", "u1") }.Concat(tenantIds.Select(x => new Claim("tid", x))), "Cookies"));

    /// <summary>
    /// A fresh context per call. The cookie prefix "PT_" makes the initializer read the cookies
    /// named "PT_ActiveTenantId" and "PT_AutoLogin".
    /// </summary>
    private (AdminCircuitInitializer Initializer, CurrentBaseContext Context) Initializer(ClaimsPrincipal user)
    {
        var context = new CurrentBaseContext();
        var initializer = new AdminCircuitInitializer(new FixedAuthenticationStateProvider(user),
            new DefaultTenantCandidateProvider(_selections), new TenantAuthorizer(_allowedTenants), context,
            new AppSettings { CookiesSettings = { Prefix = "PT_" } });
        return (initializer, context);
    }

    /// <summary>
    /// Builds the cookie snapshot; a duplicate cookie name throws from ToDictionary.
    /// </summary>
    private static CircuitCookieSnapshot Cookies(params (string Name, string Value)[] cookies) =>
        new(cookies.ToDictionary(x => x.Name, x => x.Value));

    [Fact]
    public async Task CookieTenant_InitializesTheCircuit()
    {
        var (initializer, context) = Initializer(User(Acme, Beta));

        // Acme is in the user's claims and active, so the cookie alone settles the tenant.
        var result = await initializer.EnsureInitializedAsync(Cookies(("PT_ActiveTenantId", Acme), ("PT_AutoLogin", "InUse")));

        Assert.True(result.IsInitialized);
        Assert.Equal(Acme, context.TenantId);
        Assert.Equal("Acme Ltd", context.TenantName);
        Assert.True(context.IsAutoLoginInUse);
    }

    [Fact]
    public async Task LastSelectedTenant_IsUsedWithoutCookie_AndAnInactiveOneAsksForSelection()
    {
        // With no cookie, the stored last selection for "u1" decides.
        _selections.Add("u1", Acme, "Acme Ltd");
        var (initializer, context) = Initializer(User(Acme));
        Assert.True((await initializer.EnsureInitializedAsync(Cookies())).IsInitialized);
        Assert.Equal(Acme, context.TenantId);

        // The cookie tenant is not in the claims, and the last selected one is inactive.
        _selections.Add("u1", Beta, "Beta Ltd");
        var candidates = await new DefaultTenantCandidateProvider(_selections).GetTenantCandidatesAsync(
            new TenantCandidateRequest { User = User(Beta), CookieSnapshotTenantId = Acme });
        var resolution = new TenantAuthorizer(_allowedTenants).ResolveAuthorizedTenant(User(Beta), candidates);

        // Candidates come in order: the request cookie first, then the last selected tenant.
        Assert.Equal(new[] { TenantResolutionSource.RequestCookie, TenantResolutionSource.LastSelectedTenant }, candidates.Select(x => x.Source));
        Assert.True(resolution.RequiresTenantSelection);
        // The reason names the last candidate tried, the inactive Beta.
        Assert.Equal(TenantResolutionFailureReason.LastSelectedTenantInactive, resolution.FailureReason);
    }

    [Fact]
    public async Task SignedOutOrWithoutTenantClaims_IsNotInitialized()
    {
        // A ClaimsIdentity without an authentication type is not authenticated.
        var (signedOut, _) = Initializer(new ClaimsPrincipal(new ClaimsIdentity()));
        Assert.Equal(AdminCircuitInitializationFailureReason.UserNotAuthenticated,
            (await signedOut.EnsureInitializedAsync(Cookies())).FailureReason);

        // Without tenant claims, even the cookie's active tenant is not authorized, so a selection
        // is asked for and the context stays uninitialized.
        var (noTenants, context) = Initializer(User());
        var result = await noTenants.EnsureInitializedAsync(Cookies(("PT_ActiveTenantId", Acme)));
        Assert.True(result.RequiresTenantSelection);
        Assert.False(context.IsInitialized);
    }

    /// <summary>
    /// Answers every request with the given user.
    /// </summary>
    private sealed class FixedAuthenticationStateProvider(ClaimsPrincipal user) : AuthenticationStateProvider
    {
        public override Task<AuthenticationState> GetAuthenticationStateAsync() => Task.FromResult(new AuthenticationState(user));
    }
}
