/*
 * Builds the rule set checked before an export template is saved. RuleValidator runs the list
 * assigned to _rules, here only RequiredFields on the model, and Run returns the errors it finds.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Services.ExportTemplate.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.ExportTemplate;

namespace PelveTix.Base.Core.Services.ExportTemplate
{
    public class ExportTemplateSaveValidator : RuleValidator
    {
        public ExportTemplateSaveValidator(IExportTemplateValidationModel model)
        {
            _rules = new List<IValidationRule>()
            {
                new RequiredFields(model)
            };
        }
    }
}
