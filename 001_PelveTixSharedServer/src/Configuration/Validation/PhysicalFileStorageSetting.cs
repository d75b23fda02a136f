namespace PelveTix.Shared.Server.Configuration.Validation;

/// <summary>
/// Setting of the physical file storage: the folder that stored files go under
/// (FileStorageSettings.Path when the mode is PhysicalFile).
/// </summary>
public class PhysicalFileStorageSetting
{
    public string UploadRootPath { get; set; }
}
