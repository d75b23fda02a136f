using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class JWTHelperTests
{
    [Fact]
    public void CreatedToken_ValidatesAndVerifies_AndCarriesItsClaims()
    {
        var token = JWTHelper.CreateUserJWT(new[] { new Claim("userid", "u1"), new Claim("tid", "t1") }, 5);

        Assert.True(JWTHelper.ValidateToken(token, out var error), error);
        Assert.Equal("t1", JWTHelper.GetSecurityToken(token).Claims.First(x => x.Type == "tid").Value);
        Assert.Equal((int)ResponseErrorType.Success, JWTHelper.VerifyAccessToken(token, DateTime.UtcNow).Code);
    }

    [Fact]
    public void TokenWithOtherSignatureOrWithoutUserId_IsRejected()
    {
        var token = JWTHelper.CreateUserJWT(new[] { new Claim("userid", "u1") }, 5);
        var tampered = token[..^4] + (token[^4] == 'A' ? "B" : "A") + token[^3..];

        Assert.False(JWTHelper.ValidateToken(tampered, out var error));
        Assert.NotEmpty(error);
        Assert.Null(JWTHelper.GetSecurityToken(tampered));
        Assert.False(JWTHelper.ValidateToken(JWTHelper.CreateUserJWT(new[] { new Claim("tid", "t1") }, 5), out error));
        Assert.Equal("UserId claim type is missing!", error);
        Assert.Equal((int)ResponseErrorType.Unauthorized_VerifyAccessToken_InvalidJWT, JWTHelper.VerifyAccessToken("not-a-jwt", DateTime.UtcNow).Code);
    }

    [Fact]
    public void GraphQLBearerToken_OfAnotherIssuer_IsNotCheckedAgainstThatIssuersKeys()
    {
        using var otherIssuer = new TcpListener(IPAddress.Loopback, 0);
        otherIssuer.Start();
        var asked = otherIssuer.AcceptTcpClientAsync();
        _ = asked.ContinueWith(x => x.Result.Close(), TaskContinuationOptions.OnlyOnRanToCompletion);
        var token = new JwtSecurityTokenHandler().CreateEncodedJwt("https://127.0.0.1:" + ((IPEndPoint)otherIssuer.LocalEndpoint).Port, "api",
            new ClaimsIdentity([new Claim("userid", "u1")]), null, DateTime.UtcNow.AddMinutes(5), null,
            new SigningCredentials(new RsaSecurityKey(RSA.Create(2048)), SecurityAlgorithms.RsaSha256));

        AppSettingsHelper.ApplyAppSettings(new AppSettings { AuthSettings = new AuthSettings() });
        try
        {
            Assert.False(GraphQLBearerTokenHelper.ValidateToken(token));
        }
        finally
        {
            AppSettingsHelper.Clear();
        }
        Assert.False(asked.IsCompleted);
    }
}
