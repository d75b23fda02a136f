/*
 * Validates a FileItemAddModel by giving the RuleValidator base one rule, FileItemRequiredFields,
 * built around that model.
 */
using PelveTix.Base.Core.Services.FileItems.ValidationRules;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FileItem;

namespace PelveTix.Base.Core.Services.FileItems;

public class FileItemAddValidator : RuleValidator
{
    public FileItemAddValidator(FileItemAddModel data)
    {
        _rules = new List<IValidationRule>
        {
            new FileItemRequiredFields(data),
        };
    }
}
