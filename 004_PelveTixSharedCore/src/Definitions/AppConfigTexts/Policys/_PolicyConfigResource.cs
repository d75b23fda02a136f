/*
 * Declares an empty class that has no members, state or logic.
 */
namespace PelveTix.Shared.Core.Definitions.AppConfigTexts.Policys;

public class _PolicyConfigResource
{
}
