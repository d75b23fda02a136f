using System.Collections.Generic;
using System.Security.Claims;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

/// <summary>
/// What the Admin dashboard shows: the signed-in user's profile fields, claims and quick links.
/// </summary>
internal sealed class AdminDashboardViewModel
{
	public bool IsAuthenticated { get; set; }
	public bool HasTechnicalError { get; set; }
	public string ActiveTenantId { get; set; } = string.Empty;
	public string TranslationAreaJson { get; set; } = string.Empty;
	public string GivenName { get; set; } = string.Empty;
	public string FamilyName { get; set; } = string.Empty;
	public string DisplayName { get; set; } = string.Empty;
	public string UserName { get; set; } = string.Empty;
	public string UserId { get; set; } = string.Empty;
	public string AuthMode { get; set; } = string.Empty;
	public IReadOnlyList<Claim> Claims { get; set; } = [];
	public IReadOnlyList<AdminDashboardQuickLinkViewModel> QuickLinks { get; set; } = [];

	/// <summary>
	/// The model shown when the dashboard could not be built.
	/// </summary>
	public static AdminDashboardViewModel TechnicalError() => new() { HasTechnicalError = true };
}
