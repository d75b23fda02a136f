/*
 * Bundles two identifier strings with a settings object; the constructor creates the settings
 * object so a new instance never starts with it null, while both identifiers stay null until
 * assigned.
 */
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom {

    public class FileAttachmentComponentViewModel {

        public FileAttachmentComponentViewModel() {

            FileActionPanelOptionalSettings = new FileActionPanelOptionalSettings();
        }

        public string EntityId { get; set; }

        public string CustomFieldEntityId { get; set; }

        public FileActionPanelOptionalSettings FileActionPanelOptionalSettings { get; set; }
    }
}
