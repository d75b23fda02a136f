namespace PelveTix.Custom.Core.Definitions;

/// <summary>
/// Interface for base ID definitions that encapsulate all metadata needed for base ID generation
/// </summary>
public interface IBaseIdDefinition
{
    /// <summary>
    /// The counter ID this definition uses
    /// </summary>
    string CounterId { get; }
    
    /// <summary>
    /// The format string used to generate base IDs
    /// </summary>
    string FormatString { get; }

    /// <summary>
    /// The entity type this definition is for
    /// </summary>
    BaseIdEntityType EntityType { get; }
}
