/*
 * The fields of a file item that validation checks: tenant, owning entity id, transformation id,
 * storage and category types, and its list of meta items.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileItem
{
    public interface IFileItemValidationModel
    {
        string TenantId { get; set; }
        string EntityId { get; set; }
        string FileTransformationId { get; set; }
        FileStorageType FileStorageType { get; set; }
        FileCategoryType FileCategoryType { get; set; }
        IList<FileMetaItemModel> FileMetaItems { get; set; }
    }
}
