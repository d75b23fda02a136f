/*
 * A subclass fills _rules. Run passes one new list through each rule in order and returns the
 * collected errors, empty when every rule passes, and ConvertErrorsToString joins them with ", ".
 */
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Shared.Core.Helpers.Validation.Rules;

public abstract class RuleValidator
{
  protected ICollection<IValidationRule> _rules;

  public ICollection<string> Run()
  {
    var foundErrors = new List<string>();

    foreach (var rule in _rules)
    {
      rule.Run(foundErrors);
    }

    return foundErrors;
  }

  public static string ConvertErrorsToString(IEnumerable<string> foundErrors)
  {
    return string.Join(", ", foundErrors);
  }
}
