using PelveTix.Shared.Core.Models.FileTransformation;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Stored file transformations (image sizes and resize mode), by id or by name.
    /// </summary>
    public interface IFileTransformationService
    {
        FileTransformationReturnModel Get(string fileTranformationId);
        FileTransformationReturnModel GetByName(string name);
    }
}
