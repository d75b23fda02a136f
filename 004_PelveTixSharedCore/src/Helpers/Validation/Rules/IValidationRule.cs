/*
 * A check that adds any error messages it finds to the collection passed in.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Helpers.Validation.Rules
{
    public interface IValidationRule
    {
        void Run(ICollection<string> foundErrors);
    }
}
