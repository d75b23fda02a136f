namespace PelveTix.Shared.Core.Models;

/// <summary>
/// Base of the Get...Model return models: when the entity was created and last changed.
/// </summary>
public class ReturnBaseModel
{
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}
