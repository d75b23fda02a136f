using System.Collections.Generic;

namespace PelveTix.Shared.Server.Configuration;

public static class AssemblyBootstrap
{
    /// <summary>
    /// Executes all startup instructions with the Execute function
    /// </summary>
    /// <param name="configurationItemsContainer"></param>
    /// <param name="startupInstructions"></param>
    public static void ExecuteStartupInstructions(ConfigurationItemsContainer configurationItemsContainer, IEnumerable<IStartupInstruction> startupInstructions)
    {
        // Runs in enumeration order, and an exception stops later instructions. A null sequence
        // throws.
        foreach (var extBlock in startupInstructions)
        {
            extBlock.Execute(configurationItemsContainer);
        }
    }
}
