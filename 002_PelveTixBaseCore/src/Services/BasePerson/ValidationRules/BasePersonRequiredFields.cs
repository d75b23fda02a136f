/*
 * Checks that a tenant id and a person's key text fields are present, adding one message for each
 * missing value to a shared error list.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Core.Services.BasePerson.ValidationRules;

public class BasePersonRequiredFields : IValidationRule
{
    private readonly BasePersonBaseModel _data;
    private readonly string _tenantId;

    public BasePersonRequiredFields(BasePersonBaseModel data, string tenantId)
    {
        _data = data;
        _tenantId = tenantId;
    }

    /// <summary>
    /// Each check runs on its own and appends, so every missing value is reported in one pass. For
    /// example, an empty tenant id and a null FirstName add two messages. Null and "" count as
    /// missing, but whitespace passes.
    /// </summary>
    public void Run(ICollection<string> foundErrors)
    {
        if (string.IsNullOrEmpty(_tenantId))
        {
            foundErrors.Add($"TenantId is empty!");
        }

        if (string.IsNullOrEmpty(_data.PersonId))
        {
            foundErrors.Add($"Primary key is missing.");
        }

        if (string.IsNullOrEmpty(_data.FriendlyId))
        {
            foundErrors.Add($"FriendlyId is missing.");
        }

        if (string.IsNullOrEmpty(_data.DisplayName))
        {
            foundErrors.Add($"DisplayName is missing");
        }

        if (string.IsNullOrEmpty(_data.FirstName))
        {
            foundErrors.Add($"FirstName is missing");
        }
    }
}
