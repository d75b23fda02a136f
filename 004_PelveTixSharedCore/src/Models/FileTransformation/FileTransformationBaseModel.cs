/*
 * Describes a file transformation: its name, file category, an optional extra relative path, the
 * image sizes to produce and the resize mode. The add model adds nothing to the base, and the
 * return model adds the transformation's id.
 */
using PelveTix.Shared.Core.Models.Image;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileTransformation;

public class FileTransformationAddModel : FileTransformationBaseModel
{
    public FileTransformationAddModel()
    {
    }
}

public class FileTransformationBaseModel
{
    /// <summary>
    /// Defaults are the standard image category, an empty size list and crop mode.
    /// </summary>
    public FileTransformationBaseModel()
    {
        this.FileCategoryType = FileCategoryType.StandardImage;
        this.ImageSizes = new List<Core.Models.Image.ImageSize>();
        this.ImageResizeModeType = ImageResizeModeType.Crop;
    }
    public string Name { get; set; }
    public FileCategoryType FileCategoryType { get; set; }
    public string? ExtraRelativePath { get; set; }

    /// <summary>
    /// Leave ImageSizes empty for no additional image transformations
    /// </summary>
    public List<ImageSize> ImageSizes { get; set; }

    /// <summary>
    /// The default is crop.
    /// </summary>
    public ImageResizeModeType ImageResizeModeType { get; set; }
}

public class FileTransformationReturnModel : FileTransformationBaseModel
{
    public string FileTransformationId { get; set; }
}
