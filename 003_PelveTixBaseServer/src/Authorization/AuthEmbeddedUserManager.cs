using System.Security.Claims;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Authorization;

namespace PelveTix.Base.Server.Authorization;

/// <summary>
/// Checks the token an embedding application sends with an embedded widget's request: a JWT of
/// the auth cookies' signing (JWTHelper) that carries the embedded user's "userid" claim and, for
/// a tenant's data, the tenant's "tid" claim.
/// </summary>
public class AuthEmbeddedUserManager
{
    public const string UserIdClaimType = "userid";
    public const string TenantIdClaimType = "tid";

    public AuthEmbeddedUserVerifyResult ValidateToken(string token)
    {
        return JWTHelper.ValidateToken(token, out var errorMessage)
            ? AuthEmbeddedUserVerifyResult.Valid()
            : AuthEmbeddedUserVerifyResult.Invalid(errorMessage);
    }

    /// <summary>
    /// The model's token must be valid and belong to the model's user (when one is given) and to
    /// its tenant; with a signed-in user, the token must be that user's too.
    /// </summary>
    public AuthEmbeddedUserVerifyResult Validate(AuthSharedEmbeddedUserModel embeddedUserModel, ClaimsPrincipal? user)
    {
        var tokenResult = ValidateToken(embeddedUserModel.Token);
        if (!tokenResult.Success)
        {
            return tokenResult;
        }

        var tokenClaims = JWTHelper.GetSecurityToken(embeddedUserModel.Token).Claims.ToList();
        var tokenUserId = tokenClaims.First(x => x.Type == UserIdClaimType).Value;

        if (!string.IsNullOrEmpty(embeddedUserModel.UserId) && embeddedUserModel.UserId != tokenUserId)
        {
            return AuthEmbeddedUserVerifyResult.Invalid("The token does not belong to the user!");
        }

        if (string.IsNullOrEmpty(embeddedUserModel.TenantId))
        {
            return AuthEmbeddedUserVerifyResult.Invalid("TenantId is empty!");
        }

        if (tokenClaims.All(x => x.Type != TenantIdClaimType || x.Value != embeddedUserModel.TenantId))
        {
            return AuthEmbeddedUserVerifyResult.Invalid("The token does not give access to the tenant!");
        }

        if (user?.Identity?.IsAuthenticated == true && user.FindFirst(UserIdClaimType)?.Value != tokenUserId)
        {
            return AuthEmbeddedUserVerifyResult.Invalid("The token does not belong to the signed-in user!");
        }

        return AuthEmbeddedUserVerifyResult.Valid();
    }
}

/// <summary>
/// The outcome of an embedded user check; Error says why it failed.
/// </summary>
public class AuthEmbeddedUserVerifyResult
{
    public bool Success { get; set; }
    public string Error { get; set; } = string.Empty;

    public static AuthEmbeddedUserVerifyResult Valid() => new() { Success = true };

    public static AuthEmbeddedUserVerifyResult Invalid(string error) => new() { Success = false, Error = error };
}
