/*
 * Declares an empty class with no members, state or behavior here.
 */
namespace PelveTix.Shared.Core.Definitions.AppConfigTexts;

public class _AppConfigResource
{
}
