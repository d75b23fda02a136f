/*
 * Outcome of a file storage call. Conflict is zero, so a default value reads as Conflict.
 */
namespace PelveTix.Shared.Core.Models.FileStorage
{
    public enum FileStorageResultType
    {
        Conflict = 0,
        AlreadyExists = 1,
        Success = 2,
        NotFound = 3,
        Error = 4,
    }
}
