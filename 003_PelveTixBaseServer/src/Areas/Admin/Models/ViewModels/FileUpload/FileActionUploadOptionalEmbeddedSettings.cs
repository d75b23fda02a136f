/*
 * Embedded-user model that always starts with a non-null FileActionPanelOptionalSettings instance
 * created in its constructor.
 */
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;

public class FileActionUploadOptionalEmbeddedSettings : AuthSharedEmbeddedUserModel
{
    public FileActionUploadOptionalEmbeddedSettings()
    {
        FileActionPanelOptionalSettings = new FileActionPanelOptionalSettings();
    }

    public FileActionPanelOptionalSettings FileActionPanelOptionalSettings { get; set; }
}
