/*
 * Declares an empty class that has no members, state or logic.
 */
namespace PelveTix.Shared.Core.Definitions.AppConfigTexts.Roles;

public class _RolesConfigResource
{
}
