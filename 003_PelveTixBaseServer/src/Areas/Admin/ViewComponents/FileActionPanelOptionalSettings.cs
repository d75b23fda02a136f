/*
 * Holds the options for a file action panel. The constructor sets a default for almost every
 * option, so a caller only has to assign the ones it wants to change.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    public class FileActionPanelOptionalSettings
    {
        public FileActionPanelOptionalSettings()
        {
            HeadingInfo = string.Empty;
            Description = string.Empty;
            PreviewEnabled = true;
            // Allows at most three files unless this is overridden.
            MaxFiles = 3;
            // A comma-separated list of common image extensions; any other file type is accepted
            // only if this list is replaced.
            AcceptedFileTypes = ".png,.jpeg,.jpg,.gif,.tif,.tiff";
            EntityId = "";
            // EntityName, FileTransformationName and ReferenceName start as null even though they
            // are declared as non-nullable strings, unlike the id fields, which start empty.
            EntityName = null;
            FileTransformationId = "";
            FileTransformationName = null;
            EntityFilesCleanupBeforeAdd = false;
            FileStorageType = FileStorageType.LocalStorage;
            ReferenceId = "";
            ReferenceName = null;
            UseUniqueFilePrefix = false;
            ExtraRelativePath = string.Empty;
        }

        public string HeadingInfo { get; set; }
        public string Description { get; set; }
        public bool PreviewEnabled { get; set; }
        public int MaxFiles { get; set; }
        public string AcceptedFileTypes { get; set; }
        public string EntityId { get; set; }
        public string EntityName { get; set; }
        public string FileTransformationId { get; set; }
        public string FileTransformationName { get; set; }
        public bool EntityFilesCleanupBeforeAdd  { get; set; }
        public FileStorageType FileStorageType { get; set; }
        public string ReferenceId { get; set; }
        public string ReferenceName { get; set; }
        public bool UseUniqueFilePrefix{ get; set; }
        public string ExtraRelativePath { get; set; }
        /// <summary>
        /// These two flags are not set in the constructor, so they start as false.
        /// </summary>
        public bool ShowPropertiesInfo { get; set; }
        public bool SimulateSaveFilesError { get; set; }
        
    }
}
