/*
 * Reads identity details, roles, activities and per-role entity lists from a ClaimsPrincipal by
 * matching literal claim type strings. Single-value readers take the first matching claim and
 * return null when it is absent. Role entities come from one JSON-encoded claim, which
 * GetRoleEntitiesClaimList turns into a dictionary keyed by role. IsValidUser builds on the
 * readers and requires a username, a user id and a display name.
 */
using System.Security.Claims;
using Newtonsoft.Json;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Shared.Server.Helpers;

public static class UserClaimExtensions
{
	public static string? UserId(this ClaimsPrincipal user)
	{
		if (user.Claims == null)
			return null;

		// The type match is exact and case-sensitive, and when there are several userid claims
		// only the first counts.
		var claim = user.Claims.FirstOrDefault(x => x.Type == "userid");

		return claim?.Value;
	}

	public static string? Username(this ClaimsPrincipal user)
	{
		if (user.Claims == null)
			return null;

		var claim = user.Claims.FirstOrDefault(x => x.Type == "preferred_username");

		return claim?.Value;
	}

	public static string? FirstName(this ClaimsPrincipal user)
	{
		if (user.Claims == null)
			return null;

		var claim = user.Claims.FirstOrDefault(x => x.Type == "given_name");

		return claim?.Value;
	}

	public static string? LastName(this ClaimsPrincipal user)
	{
		if (user.Claims == null)
			return null;

		var claim = user.Claims.FirstOrDefault(x => x.Type == "family_name");

		return claim?.Value;
	}

	/// <summary>
	/// Prefers display_name and falls back to name, so a principal that has only name still gets a
	/// display name.
	/// </summary>
	public static string? DisplayName(this ClaimsPrincipal user)
    {
        if (user.Claims == null)
            return null;

        var claim = user.Claims.FirstOrDefault(x => x.Type == "display_name");

        if (claim != null)
            return claim.Value;

        claim = user.Claims.FirstOrDefault(x => x.Type == "name");
        if (claim != null)
            return claim.Value;

        return null;
    }

    public static string? Name(this ClaimsPrincipal user)
    {
        if (user.Claims == null)
            return null;

        var claim = user.Claims.FirstOrDefault(x => (x.Type == "name"));

        return claim?.Value;
    }

    /// <summary>
    /// Because DisplayName falls back to name, a user with preferred_username, userid and name but
    /// no display_name still passes.
    /// </summary>
    public static bool IsValidUser(this ClaimsPrincipal user)
    {
        if (user.Claims == null)
            return false;

        if (string.IsNullOrEmpty(user.Username()))
            return false;

        if (string.IsNullOrEmpty(user.UserId()))
            return false;

        if (string.IsNullOrEmpty(user.DisplayName()))
            return false;

        return true;
    }

    public static Dictionary<string, List<string>>? GetRoleEntities(this ClaimsPrincipal user)
    {
        if (user.Claims == null)
            return null;

        var result = GetRoleEntitiesClaimList(user);

        return result;
    }

    /// <summary>
    /// Looks up by RoleId, and a role that is absent from the claim gives an empty list rather than
    /// null.
    /// </summary>
    public static List<string>? GetRoleEntities(this ClaimsPrincipal user, RoleConfig role)
    {
        if (user.Claims == null)
            return null;

        var myRole = GetRoleEntitiesClaimList(user);

        if (!myRole.TryGetValue(role.RoleId, out var entityList))
            return [];

        return entityList;
    }

    public static List<string>? Roles(this ClaimsPrincipal user)
    {
        if (user.Claims == null)
            return null;

        var result = user.Claims.Where(x => (x.Type == "role")).Select(x => x.Value).ToList();

        return result;
    }

    /// <summary>
    /// Matches the activity by ClaimValue first and scans again by ActivityId only when that finds
    /// nothing, so either form of claim grants it.
    /// </summary>
    public static bool HasActivity(this ClaimsPrincipal user, ActivityConfig activity)
    {
        if (user.Claims == null)
            return false;

        var result = user.Claims.Any(x => (x.Type == "activity" && x.Value == activity.ClaimValue));

        if (!result)
            result = user.Claims.Any(x => (x.Type == "activity" && x.Value == activity.ActivityId));

        return result;
    }

    /// <summary>
    /// Compares role claims with the role's Name, whereas GetRoleEntities keys entity lists by
    /// RoleId.
    /// </summary>
    public static bool HasRole(this ClaimsPrincipal user, RoleConfig roleConfig)
    {
        if (user.Claims == null)
            return false;

        var result = user.Claims.Any(x => (x.Type == "role" && x.Value == roleConfig.Name));

        return result;
    }

	/// <summary>
	/// Only the first role_entities claim is read. ToDictionary throws ArgumentException if two
	/// entries share a role, and with no such claim an empty dictionary comes back.
	/// </summary>
	private static Dictionary<string, List<string>> GetRoleEntitiesClaimList(ClaimsPrincipal user)
	{
		if (user.Claims == null)
			return null!;

		if (user.HasClaim(x => x.Type == "role_entities"))
        {
            var claim = user.Claims.First(x => x.Type == "role_entities").Value;

            var jClaimList = AuthContractJsonConverterFactory.Create().DeserializeObject<List<RoleEntityClaimValue>>(claim);

            return jClaimList.ToDictionary(x => x.Role, x => x.Entities.ToList());
        }

        return new Dictionary<string, List<string>>();
    }

    /// <summary>
    /// Shape of one JSON entry: for example, {"role":"r1","entities":["a","b"]} becomes the
    /// dictionary entry r1 → [a, b].
    /// </summary>
    public class RoleEntityClaimValue
    {
        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [JsonProperty(PropertyName = "entities")]
        public string[] Entities { get; set; }
    }
}
