/*
 * Extends the archive item base with user, request and reference ids, title, description and
 * metadata as a JSON string, all optional; the tenant id passes to the base constructor.
 */
namespace PelveTix.Shared.Core.Models.FileArchiveItem;

public class FileArchiveItemAddModel : FileArchiveItemBaseModel, IFileArchiveItemValidationModel
{
    public FileArchiveItemAddModel(string tenantId) : base(tenantId)
    {
    }

    public string? UserId { get; set; }
    public string? RequestId { get; set; }
    public string? ReferenceId { get; set; }
    public string? ReferenceName { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public string? MetaDataAsJson { get; set; }
}
