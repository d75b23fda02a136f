/*
 * Builds the rule list that the RuleValidator base works from; adding a file archive item is
 * checked only by the required-fields rule.
 */
using PelveTix.Custom.Core.Services.AddressService.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FileArchiveItem;

namespace PelveTix.Custom.Core.Services.AddressService
{
    public class FileArchiveItemAddValidator : RuleValidator
    {
        public FileArchiveItemAddValidator(FileArchiveItemAddModel data)
        {
            _rules = new List<IValidationRule>
            {
                new FileArchiveItemRequiredFields(data),
            };
        }
    }
}
