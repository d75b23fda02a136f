/*
 * The fields of a file archive item that validation checks: its id, friendly and external ids,
 * tenant and stored file data.
 */
using PelveTix.Shared.Core.Models.FileStorage;

namespace PelveTix.Shared.Core.Models.FileArchiveItem
{
    public interface IFileArchiveItemValidationModel
    {
        string FileArchiveItemId { get; set; }
        string FriendlyId { get; set; }
        string ExternalId { get; set; }
        string TenantId { get; set; }
        FileStorageDataModel Data { get; set; }
    }
}
