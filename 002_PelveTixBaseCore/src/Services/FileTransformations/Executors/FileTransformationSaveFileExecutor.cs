/*
 * Executor that passes the uploaded file through unchanged. It wraps the original stream under the
 * original file name, marks it as the original and sets StopProcessing. Unlike the image executor,
 * it checks neither the category nor the sizes and adds no errors.
 */
using System.IO;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Models.Image;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Auth.Client;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.FileTransformations.Executors
{
    public class FileTransformationSaveFileExecutor : IFileTransformationExecutor, IConfigSortable
    {
        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            // Sort value 1.0, lower than the image executor's 2.0.
            return 1.0;
        }

        public FileTransformationExecutorResult Process(FileTransformationExecutorParams fileTransformationExectutorParams)
        {
            var result = new FileTransformationExecutorResult();

            var stream = new FileTransformationStream()
            {
                FileName = fileTransformationExectutorParams.FileName,
                Stream = fileTransformationExectutorParams.OriginalFileStream,
                IsOriginal = true
            };

            result.FileTransformationStreams.Add(stream);
            result.StopProcessing = true;

            return result;
        }
    }
}
