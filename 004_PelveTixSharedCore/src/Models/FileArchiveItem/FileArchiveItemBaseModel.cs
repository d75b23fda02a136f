/*
 * Holds an archive item's ids and tenant together with its file storage data, which the
 * constructor creates as a new object even though the property allows null.
 */
using PelveTix.Shared.Core.Models.FileStorage;

namespace PelveTix.Shared.Core.Models.FileArchiveItem;

public class FileArchiveItemBaseModel
{
    public FileArchiveItemBaseModel(string tenantId)
    {
        TenantId = tenantId;
        Data = new();
    }
    public string? FileArchiveItemId { get; set; }
    public string? FriendlyId { get; set; }
    public string? ExternalId { get; set; }
    public string TenantId { get; set; }
    public FileStorageDataModel? Data { get; set; } 
}
