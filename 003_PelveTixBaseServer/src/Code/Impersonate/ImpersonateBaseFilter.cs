using PelveTix.Auth.Contract.Models;

namespace PelveTix.Base.Server.Code.Impersonate;

/// <summary>
/// The default way a user is shown in the impersonation list: display name, user names and the
/// user's values of the available user custom fields, e.g.
/// "Base Super Admin (vpadmin) - Phone: 0123".
/// </summary>
public class ImpersonateBaseFilter
{
    public string GetImpersonateDisplayOutputString(AuthSharedUserBaseModel user, IEnumerable<AuthCustomFieldModel> availableUserCustomFields)
    {
        var displayOutput = user.DisplayName ?? string.Empty;

        if (user.UserNames != null && user.UserNames.Any())
        {
            displayOutput += $" ({string.Join(", ", user.UserNames)})";
        }

        var customFieldTitles = (availableUserCustomFields ?? Enumerable.Empty<AuthCustomFieldModel>())
            .GroupBy(x => x.CustomFieldId)
            .ToDictionary(x => x.Key, x => x.First().Title);

        var customFieldValues = (user.CustomFieldWithStringValueModels ?? new List<AuthSharedUserCustomFieldWithStringValueModel>())
            .Where(x => !string.IsNullOrEmpty(x.Value) && customFieldTitles.ContainsKey(x.CustomFieldId))
            .Select(x => $"{customFieldTitles[x.CustomFieldId]}: {x.Value}")
            .ToList();

        if (customFieldValues.Any())
        {
            displayOutput += " - " + string.Join(", ", customFieldValues);
        }

        return displayOutput;
    }
}
