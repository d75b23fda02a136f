/*
 * A single startup step that acts on the shared ConfigurationItemsContainer.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public interface IStartupInstruction
    {
        void Execute(ConfigurationItemsContainer container);

    }
}
