using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.Tokens;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class ClaimAndCookieHelperTests
{
    [Fact]
    public void AdditionalClaims_CountRefreshes_AndKeepTheFirstStartTime()
    {
        var settings = new AppSettings { AuthSettings = new AuthSettings { Mode = "LocalRemoteAuthServer" } };
        var current = new[] { new Claim("refresh_time_counter", "4"), new Claim("refresh_start_utc", "2020-01-01"), new Claim("other", "x") };

        var claims = ClaimHelper.CreateAdditionalClaims(settings, current).ToList();

        Assert.Equal("5", ClaimHelper.GetFirstClaimValueByType(claims, "refresh_time_counter"));
        Assert.Equal("2020-01-01", ClaimHelper.GetFirstClaimValueByType(claims, "refresh_start_utc"));
        Assert.Equal("local_remote", ClaimHelper.GetFirstClaimValueByType(claims, "authmode"));
        Assert.Null(ClaimHelper.GetFirstClaimValueByType(claims, "other"));

        var first = ClaimHelper.CreateAdditionalClaims(settings, Array.Empty<Claim>()).ToList();
        Assert.Equal("0", ClaimHelper.GetFirstClaimValueByType(first, "refresh_time_counter"));
        Assert.Equal(ClaimHelper.GetFirstClaimValueByType(first, "refresh_time_local_utc"), ClaimHelper.GetFirstClaimValueByType(first, "refresh_start_utc"));
    }

    [Fact]
    public void AddClaimIfNotExist_SkipsDuplicates_AndAddRangeDropsIssuer()
    {
        var claims = new List<Claim>();
        ClaimHelper.AddClaimIfNotExist(claims, "tid", "a");
        ClaimHelper.AddClaimIfNotExist(claims, "tid", "a");
        ClaimHelper.AddRangeOfClaims(claims, new[] { new Claim("tid", "b", null, "iss1"), new Claim("tid", "a") });

        Assert.Equal(new[] { "a", "b" }, ClaimHelper.GetClaimsByType(claims, "tid").Select(x => x.Value));
        Assert.Equal(ClaimsIdentity.DefaultIssuer, claims[1].Issuer);
    }

    [Fact]
    public void CookieNames_CarryThePrefix_AndAddCookiesWritesAllThree()
    {
        var context = new DefaultHttpContext();
        var helper = AuthCookieHelperFactory.Create(context, new CookiesSettings { Prefix = "vp_", ExpirationInMinutes = 10 });

        Assert.Equal("vp_ActiveTenantId", helper.ActiveTenantIdCookieName);
        Assert.Equal("vp_ActiveTenantName", helper.ActiveTenantNameCookieName);
        Assert.Equal("vp___auth", helper.JwTCookieName);

        helper.AddCookies("t1", "Tenant", new[] { new Claim("userid", "u1") });
        var setCookies = context.Response.Headers.SetCookie.ToString();
        Assert.Contains("vp_ActiveTenantId=t1", setCookies);
        Assert.Contains("vp___auth=ey", setCookies);
    }

    [Fact]
    public void GraphQLAuthContext_TakesTheUserOfABearerTokenOnlyWhenTheServerSignedIt()
    {
        var claims = new[] { new Claim("userid", "u1"), new Claim("tid", "t1") };
        ResolveFieldContext<object> Context(string token) => new(new GraphQL.ResolveFieldContext
        {
            UserContext = new GraphQLUserContext
            {
                User = new ClaimsPrincipal(new ClaimsIdentity()),
                HeaderDictionary = new HeaderDictionary { ["TenantId"] = "t1", ["Authorization"] = "Bearer " + token }
            }
        });
        var otherKey = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(new string('k', 40))), SecurityAlgorithms.HmacSha256);
        var selfMade = new JwtSecurityTokenHandler().CreateEncodedJwt(null, null, new ClaimsIdentity(claims), null, DateTime.UtcNow.AddMinutes(5), null, otherKey);

        Assert.Equal("u1", Context(GraphQLBearerTokenHelper.CreateUserJWTToken(claims, 5)).ResolveAuthContext().UserId);
        var refused = Assert.Throws<CustomValidationException>(() => Context(selfMade).ResolveAuthContext());
        Assert.Equal(SharedErrorKeys.InvalidBearerToken, Assert.Single(refused.ErrorKeys));
    }
}
