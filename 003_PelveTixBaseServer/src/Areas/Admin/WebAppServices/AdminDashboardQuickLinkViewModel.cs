/*
 * Holds one dashboard quick link and turns its icon value into a CSS class string.
 */
using System;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

internal sealed record AdminDashboardQuickLinkViewModel(
	string Title,
	string Description,
	string Href,
	string Icon)
{
	/// <summary>
	/// A blank icon becomes "ti ti-circle". A value starting with "ti" in any case is kept as it
	/// is. Anything else gets "ti " in front, so "ti-mail" stays unchanged and "x" becomes "ti x".
	/// </summary>
	public string IconCssClass =>
		string.IsNullOrWhiteSpace(Icon)
			? "ti ti-circle"
			: Icon.StartsWith("ti", StringComparison.OrdinalIgnoreCase)
				? Icon
				: $"ti {Icon}";
}
