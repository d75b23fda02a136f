/*
 * Contract for collecting a tenant's file dependencies into one model, given a server address.
 */
using PelveTix.Base.Server.Areas.Admin.WebAppServices;


namespace PelveTix.Base.Server.Areas.Admin.Interfaces;

public interface IFileStorageDependencyWebAppService
{
    FileStorageDependencyModel GetAllFileDependencies(string serverAddress,string tenantId);
}
