/*
 * Carries the input for adding a file item. The base model fixes the tenant at construction and
 * starts with an empty meta item list, and the add model adds a request id.
 */
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileItem;

public class FileItemAddModel : FileItemBaseModel, IFileItemValidationModel
{
    public FileItemAddModel(string tenantId) : base(tenantId)
    {

    }

    public string RequestId { get; set; }
}

public class FileItemBaseModel
{
    public FileItemBaseModel(string tenantId)
    {
        // Starts empty so callers can add meta items without a null check.
        this.FileMetaItems = new List<FileMetaItemModel>();
        this.TenantId = tenantId;
    }

    public string TenantId { get; set; }
    public string EntityId { get; set; }
    public string FileTransformationId { get; set; }
    public FileStorageType FileStorageType { get; set; }
    public FileCategoryType FileCategoryType { get; set; }
    public IList<FileMetaItemModel> FileMetaItems { get; set; }
}
