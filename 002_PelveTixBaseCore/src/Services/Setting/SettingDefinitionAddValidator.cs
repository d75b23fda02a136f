using System.Collections.Generic;
using PelveTix.Base.Core.Services.Setting.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.Settings;

namespace PelveTix.Base.Core.Services.Setting
{
    /// <summary>
    /// Validation rules which checks item for add data duplicates and other calculation thats.
    /// Validation rules works only with data not with injected services
    /// </summary>
    public class SettingDefinitionAddValidator : RuleValidator
    {
        /// <summary>
        /// The rules take the model at construction, so each model to validate needs its own
        /// validator instance.
        /// </summary>
        public SettingDefinitionAddValidator(SettingEntityDefinitionAddModel data)
        {
            _rules = new List<IValidationRule>()
            {
                new SettingDefinitionRequiredFields(data),
            };
        }
    }
}
