/*
 * Adds login-page display state to the input model: the allowed options, the external providers
 * and the errors.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public class LoginBaseViewModel : LoginBaseInputModel
{
    public LoginBaseViewModel()
    {
        Errors = new List<string>();
        ExternalProviders = new List<ExternalProvider>();
    }

    public bool AllowRememberLogin { get; set; }
    public bool EnableLocalLogin { get; set; }

    public IEnumerable<ExternalProvider> ExternalProviders { get; set; }
    /// <summary>
    /// Skips providers whose DisplayName is blank; it throws if ExternalProviders is null.
    /// </summary>
    public IEnumerable<ExternalProvider> VisibleExternalProviders => ExternalProviders.Where(x => !string.IsNullOrWhiteSpace(x.DisplayName));

    /// <summary>
    /// False whenever local login is enabled; otherwise true only when exactly one provider exists,
    /// counting hidden ones too. A null list gives false.
    /// </summary>
    public bool IsExternalLoginOnly
    {
        get
        {
            if (EnableLocalLogin)
            {
                return false;
            }

            return ExternalProviders?.Count() == 1;
        }
    }

    /// <summary>
    /// For example, with local login off and a single provider whose scheme is "S1", this returns
    /// "S1"; every other case returns null.
    /// </summary>
    public string? ExternalLoginScheme
    {
        get
        {
            if (!IsExternalLoginOnly)
                return null;

            return ExternalProviders?.SingleOrDefault()?.AuthenticationScheme;
        }
    }

    public ICollection<string> Errors { get; set; }
}
