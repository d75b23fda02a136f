using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Turns an uploaded file into the files to store (the original, resized images, ...).
    /// Executors run in descending sort order until one asks to stop.
    /// </summary>
    public interface IFileTransformationExecutor : IConfigSortable
    {
        FileTransformationExecutorResult Process(FileTransformationExecutorParams fileTransformationExectutorParams);
    }
}
