/*
 * Validates, inspects and resizes images held in streams using ImageSharp. ValidateImage and
 * ResizeImageStream turn failures into result objects instead of letting exceptions escape. Every
 * stream-reading method first rewinds its input to position 0, so the same seekable stream can be
 * passed to GetFileInfo, ValidateImage and ResizeImageStream in turn. Resizing maps the model's
 * resampler and resize-mode enums to ImageSharp types through two private switch methods, then
 * re-encodes the result in the input's detected format. ValidateUploadedImageSize compares
 * dimensions only, requiring the source to be at least as large as every requested output size.
 */
using Microsoft.Extensions.Logging;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp.Processing.Processors.Transforms;
using PelveTix.Base.Core.Models.Image;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Image;
using PelveTix.Shared.Core.Types;
using ResizeMode = SixLabors.ImageSharp.Processing.ResizeMode;

namespace PelveTix.Base.Core.Helpers;

public class ImageResizeHelper
{
    /// <summary>
    /// Fails on the first target size that is taller or wider than the upload. For example, an
    /// 800x600 image checked against targets 400x300 and 1024x500 passes the first and fails on
    /// width 800 &lt; 1024. An empty list passes.
    /// </summary>
    public static ServiceStatus ValidateUploadedImageSize(ImageSize imgSize, IList<ImageItemSizeModel> sizes)
    {
        foreach (var x in sizes)
        {
            if (imgSize.Height < x.Size.Height || imgSize.Width < x.Size.Width)
            {
                return new ServiceStatus(new List<string> { "Bilden du har laddat upp är inte tillräckligt stor. Vänligen försök med en större bild." });
            }
        }

        return new ServiceStatus(true);
    }

    /// <summary>
    /// Reads only the dimensions through Identify rather than decoding the pixels, and returns null
    /// when Identify reports nothing. Exceptions from Seek or Identify are not caught here.
    /// </summary>
    public static ImageFileInfo GetFileInfo(Stream stream)
    {
        stream.Seek(0, SeekOrigin.Begin);
        var fileInfo = SixLabors.ImageSharp.Image.Identify(stream);
        if (fileInfo != null)
        {
            return new ImageFileInfo
            {
                Height = fileInfo.Height,
                Width = fileInfo.Width
            };
        }

        return null;
    }

    /// <summary>
    /// Re-encodes the image in its detected format to prove that it decodes. Any exception is
    /// stored in Exception while Error stays unset, which still makes IsSuccess false. ImageFormat
    /// may already be filled when decoding fails afterwards.
    /// </summary>
    public static ImageValidateResult ValidateImage(Stream stream)
    {
        var imgOut = new ImageValidateResult();
        try
        {
            stream.Seek(0, SeekOrigin.Begin);
            var imageFormat = SixLabors.ImageSharp.Image.DetectFormat(stream);
            if (imageFormat != null)
            {
                imgOut.ImageFormat = new ImageFormat
                {
                    Name = imageFormat.Name,
                    DefaultMimeType = imageFormat.DefaultMimeType,
                    FileExtensions = imageFormat.FileExtensions,
                    MimeTypes = imageFormat.MimeTypes
                };
            }

            // Load runs after DetectFormat, which reads from the current position. This relies on
            // DetectFormat leaving the stream at a position Load can decode from. The image is
            // disposed at the end of the try block, as in ResizeImageStream.
            using var image = SixLabors.ImageSharp.Image.Load(stream);
            // This stream is left positioned after the written bytes, so a reader must reset
            // Position before reading it.
            var outStream = new MemoryStream();
            image.Save(outStream, imageFormat);
            imgOut.ImageStream = outStream;
        }
        catch (Exception ex)
        {
            imgOut.Exception = ex;
        }

        return imgOut;
    }

    /// <summary>
    /// Builds ResizeOptions from the model, resizes the decoded image in place, then saves it into
    /// a new MemoryStream in the source format. Failures fill both Exception and Error, and
    /// ImageStream then stays null because it is assigned last.
    /// </summary>
    public static ImageResizeResult ResizeImageStream(Stream stream, ImageItemSizeModel imageItemSizeModel)
    {
        var returnData = new ImageResizeResult();
        try
        {
            stream.Seek(0, SeekOrigin.Begin);

            // An unmapped enum value makes these converters throw NotImplementedException, which
            // lands in the final catch with the "Unhandled exception" message.
            var imageKnownResampler = ConvertToImageSharpKnownResample(imageItemSizeModel.ImageResamplerType);
            var imageResizeMode = ConvertToResizeMode(imageItemSizeModel.ImageResizeModeType);

            var options = new ResizeOptions
            {
                Size = new SixLabors.ImageSharp.Size(imageItemSizeModel.Size.Width, imageItemSizeModel.Size.Height),
                Sampler = imageKnownResampler,
                Compand = imageItemSizeModel.Compand,
                Mode = imageResizeMode
            };

            var outstream = new MemoryStream();
            var resizeItemSize = imageItemSizeModel.Size;
            var imageFormat = SixLabors.ImageSharp.Image.DetectFormat(stream);

            using var image = SixLabors.ImageSharp.Image.Load(stream);
            var imageSize = image.Size;

            image.Mutate(
                x => x.Resize(options)
            );

            imageSize = image.Size;
            image.Save(outstream, imageFormat);
            // Rewound so the caller reads the result from its start.
            outstream.Position = 0;

            returnData.ImageStream = outstream;
        }
        catch (ArgumentNullException nullException)
        {
            // These specific catches must stay above the final catch for Exception, since C#
            // rejects a catch for a derived type placed after one for its base. Each catch writes
            // its exception's type name into Error.
            returnData.Exception = nullException;
            returnData.Error = "ArgumentNullException occured! ErrorMessage: " + nullException.Message;
        }
        catch (ImageProcessingException imageProcessingException)
        {
            returnData.Exception = imageProcessingException;
            returnData.Error = $"ImageProcessingException occured! ErrorMessage: {imageProcessingException.Message}";
        }
        catch (UnknownImageFormatException unknownImageFormatException)
        {
            returnData.Exception = unknownImageFormatException;
            returnData.Error = $"UnknownImageFormatException occured! ErrorMessage: {unknownImageFormatException.Message}";
        }
        catch (NotSupportedException notSupportedException)
        {
            returnData.Exception = notSupportedException;
            returnData.Error = $"NotSupportedException occured! ErrorMessage: {notSupportedException.Message}";
        }
        catch (InvalidImageContentException invalidImageContentException)
        {
            returnData.Exception = invalidImageContentException;
            returnData.Error = $"InvalidImageContentException occured! ErrorMessage: {invalidImageContentException.Message}";
        }
        catch (Exception exception)
        {
            returnData.Exception = exception;
            returnData.Error = $"Unhandled exception occured!. ErrorMessage: {exception.Message}";
        }

        return returnData;
    }

    /// <summary>
    /// Supports six resamplers; any other value throws instead of falling back to a default.
    /// </summary>
    private static IResampler ConvertToImageSharpKnownResample(ImageResamplerType imageKnownResamplerType)
    {
        return imageKnownResamplerType switch
        {
            ImageResamplerType.Bicubic => KnownResamplers.Bicubic,
            ImageResamplerType.Box => KnownResamplers.Box,
            ImageResamplerType.CatmullRom => KnownResamplers.CatmullRom,
            ImageResamplerType.Hermite => KnownResamplers.Hermite,
            ImageResamplerType.Lanczos2 => KnownResamplers.Lanczos2,
            ImageResamplerType.Lanczos3 => KnownResamplers.Lanczos3,
            _ => throw new NotImplementedException(
                "Image resampler type not implemented: " + imageKnownResamplerType.ToString()),
        };
    }

    /// <summary>
    /// Maps six resize modes one to one; any other value throws.
    /// </summary>
    private static ResizeMode ConvertToResizeMode(ImageResizeModeType imageResizeModeType)
    {
        return imageResizeModeType switch
        {
            ImageResizeModeType.Stretch => ResizeMode.Stretch,
            ImageResizeModeType.Pad => ResizeMode.Pad,
            ImageResizeModeType.Max => ResizeMode.Max,
            ImageResizeModeType.Min => ResizeMode.Min,
            ImageResizeModeType.Crop => ResizeMode.Crop,
            ImageResizeModeType.BoxPad => ResizeMode.BoxPad,
            _ => throw new NotImplementedException(
                "Image resize mode not implemented: " + imageResizeModeType.ToString()),
        };
    }
}

public class ImageResizeResult : ImageBaseResult
{
}

/// <summary>
/// Adds the format detected before decoding.
/// </summary>
public class ImageValidateResult : ImageBaseResult
{
    public ImageFormat ImageFormat { get; set; }
}

/// <summary>
/// IsSuccess is derived, not stored: it is true only when Exception is null and Error is null or
/// empty, so setting either one marks the result as failed.
/// </summary>
public class ImageBaseResult
{
    public Stream ImageStream { get; set; }
    public bool IsSuccess => Exception == null && string.IsNullOrEmpty(Error);

    public string Error { get; set; }

    public Exception? Exception { get; set; }
}

/// <summary>
/// Pixel dimensions returned by GetFileInfo.
/// </summary>
public class ImageFileInfo
{
    public int Width { get; set; }

    public int Height { get; set; }
}

/// <summary>
/// Plain copy of the detected format's fields, filled in ValidateImage.
/// </summary>
public class ImageFormat
{
    // Summary:
    //     Gets the name of the encoding format.
    public string Name { get; set; }

    // Summary:
    //     Gets the mime type for the image's encoded bytes.
    public string DefaultMimeType { get; set; }

    // Summary:
    //     Gets supported mime types for the image encoding format.
    public IEnumerable<string> MimeTypes { get; set; }

    // Summary:
    //     Gets supported file extensions for the image encoding format.
    public IEnumerable<string> FileExtensions { get; set; }
}
