/*
 * Checks a startup executor model and adds one message per problem. Name must be non-empty, and
 * DemoDataSetup is the only accepted config type. Both checks are independent, so a model can get
 * two messages.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.CustomExecutor;

namespace PelveTix.Base.Core.Services.CustomStartupExecutors.ValidationRules;

public class CustomStartupExecutorRequiredFields : IValidationRule
{
    private readonly ICustomStartupExecutorValidationModel _data;
    public CustomStartupExecutorRequiredFields( ICustomStartupExecutorValidationModel data)
    {
        _data = data;
    }

    public void Run(ICollection<string> foundErrors)
    {
        if (string.IsNullOrEmpty(_data.Name))
        {
            foundErrors.Add("Name is required");
        }
        
        // Any other type value is rejected, and the message includes that value.
        if (_data.ConfigSortableType != Shared.Core.Helpers.ConfigSortableType.DemoDataSetup)
        {
            foundErrors.Add($"ConfigSortableType: {_data.ConfigSortableType} is not valid config sortable type. Only DemoDataSetup at this moment!");
        }
    }
}
