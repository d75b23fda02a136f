/*
 * Holds one string constant used as a default entity id.
 */
namespace PelveTix.Shared.Core.Configuration;

public class CustomStartupExecutorConfiguration
{
    public const string DefaultEntityId = "default";
}
