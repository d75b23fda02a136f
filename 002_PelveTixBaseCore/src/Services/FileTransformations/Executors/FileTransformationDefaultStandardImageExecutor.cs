/*
 * Executor that turns an uploaded image into named streams: the untouched original plus one
 * resized copy for each configured image size. It first checks that the category derived from the
 * file extension is Image and that at least one size is configured. Each resize goes through
 * ImageResizeHelper from the original stream. Failures are collected in result.Errors rather than
 * thrown. A completed run, including one that ends in an exception, sets StopProcessing. The two
 * early rejections return without setting it.
 */
using System.IO;
using System;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Models.Image;
using PelveTix.Shared.Core.Services;
using System.Linq;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Auth.Client;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.FileTransformations.Executors
{
    public class FileTransformationDefaultStandardImageExecutor : IFileTransformationExecutor, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        /// <summary>
        /// Returns the declaring class name through reflection, here
        /// FileTransformationDefaultStandardImageExecutor.
        /// </summary>
        public string GetName()
        {
            return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        /// <summary>
        /// Sort value for IConfigSortable; the save-file executor returns 1.0.
        /// </summary>
        public double GetSortOrder()
        {
            return 2.0;
        }

        public FileTransformationExecutorResult Process(FileTransformationExecutorParams fileTransformationExectutorParams)
        {
            var result = new FileTransformationExecutorResult();
            try
            {
                var fileTransformation = fileTransformationExectutorParams.FileTransformation;
                var fileExtension = fileTransformationExectutorParams.FileExtension;
                var fileNameWithOutExtension = fileTransformationExectutorParams.FileNameWithOutExtension;

                // A non-image file is rejected with an error and no streams.
                if (fileTransformationExectutorParams.FileCategoryTypeFromExtension != Shared.Core.Types.FileCategoryType.Image)
                {
                    result.Errors.Add($"The file extension of file: {fileTransformationExectutorParams.FileName} is not supported by this category type: {Shared.Core.Types.FileCategoryType.Image}");
                    return result;
                }

                // An empty size list is an error. A null ImageSizes makes Any() throw, and the
                // catch below reports it.
                if (!fileTransformation.ImageSizes.Any())
                {
                    result.Errors.Add($"No image sizes added! Cannot perform any transformations");
                    return result;
                }

                // Example: name "photo" and extension ".jpg" give "photo_original.jpg". The
                // extension is appended as is, so it must carry its own dot.
                var fileName = string.Format("{0}_original{1}", fileNameWithOutExtension, fileExtension);
                var stream = new FileTransformationStream()
                {
                    FileName = fileName.ToString(),
                    Stream = fileTransformationExectutorParams.OriginalFileStream,
                    IsOriginal = true
                };

                result.FileTransformationStreams.Add(stream);

                var resizeMode = fileTransformation.ImageResizeModeType;

                foreach (var imageSize in fileTransformation.ImageSizes)
                {
                    // Every size is produced from the original stream, not from an earlier resized
                    // copy.
                    var imageSizeResult = ImageResizeHelper.ResizeImageStream(fileTransformationExectutorParams.OriginalFileStream, new ImageItemSizeModel(imageSize, resizeMode));

                    if (imageSizeResult.IsSuccess)
                    {
                        // Example: a size of 800x600 for "photo" and ".jpg" gives
                        // "photo_800x600.jpg".
                        fileName = string.Format("{0}_{1}x{2}{3}", fileNameWithOutExtension, imageSize.Width, imageSize.Height, fileExtension);

                        var resultStream = new FileTransformationStream
                        {
                            FileName = fileName.ToString(),
                            Stream = imageSizeResult.ImageStream,
                            IsOriginal = false
                        };

                        result.FileTransformationStreams.Add(resultStream);
                    }
                    else
                    {
                        // A failed size is recorded and the loop continues, so one bad size does
                        // not drop the others.
                        result.Errors.Add($"Resize image failed: {imageSizeResult.Error}");
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. Streams already added stay in the result alongside
                // the error.
                result.Errors.Add($"Unexpected error occured: {ex.Message}!");
            }

            // Reached after the loop or the catch, but not after the early returns above.
            result.StopProcessing = true;
            return result;
        }
        
    }
}
