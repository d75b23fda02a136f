namespace PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;

/// <summary>
/// Counts of the registry rows a save added, changed and deleted, and its errors. It succeeded
/// when no error was added.
/// </summary>
public class RegisteredStartupConfigureItemSaveResult
{
    public int NumberOfAddedItems { get; set; }
    public int NumberOfModifiedItems { get; set; }
    public int NumberOfDeletedItems { get; set; }
    public List<string> Errors { get; set; } = new List<string>();
    public bool IsSuccess => !Errors.Any();
}
