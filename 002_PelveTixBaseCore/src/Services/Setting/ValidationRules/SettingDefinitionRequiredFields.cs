using System.Collections.Generic;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Base.Core.Services.Setting.ValidationRules
{
    /// <summary>
    /// Adds one message per missing field of a setting definition, so one call reports them all.
    /// </summary>
    public class SettingDefinitionRequiredFields : IValidationRule
    {
        private readonly ISettingDefinitionValidationModel _data;

        public SettingDefinitionRequiredFields(ISettingDefinitionValidationModel data)
        {
            _data = data;
        }

        public void Run(ICollection<string> foundErrors)
        {
            if (string.IsNullOrEmpty(_data.SettingEntityDefinitionId))
            {
                foundErrors.Add("SettingEntityDefinitionId is required");
            }

            if (string.IsNullOrEmpty(_data.SettingName))
            {
                foundErrors.Add("SettingName is required");
            }
        }
    }
}
