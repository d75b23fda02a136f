/*
 * Describes a target image size along with a resize mode, a resampler and a compand flag.
 */
using PelveTix.Shared.Core.Models.Image;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Models.Image;

public class ImageItemSizeModel
{
  /// <summary>
  /// Starts as a 0 by 0 size, but every constructor replaces it with the size passed in.
  /// </summary>
  public ImageSize Size { get; set; } = new ImageSize(0, 0);

  /// <summary>
  /// The resize mode and resampler keep their enum default values whenever a constructor does not
  /// set them, and Compand stays false.
  /// </summary>
  public ImageItemSizeModel(ImageSize size)
  {
    Size = size;
  }

  public ImageItemSizeModel(ImageSize size, ImageResizeModeType imageResizeModeType)
  {
    Size = size;
    ImageResizeModeType = imageResizeModeType;
  }

  public ImageItemSizeModel(ImageSize size, ImageResizeModeType imageResizeModeType, ImageResamplerType imageResamplerType)
  {
    Size = size;
    ImageResamplerType = imageResamplerType;
    ImageResizeModeType = imageResizeModeType;
  }

  public ImageResamplerType ImageResamplerType { get; set; }
  public ImageResizeModeType ImageResizeModeType { get; set; }
  public bool Compand { get; set; }
}
