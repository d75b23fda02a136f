/*
 * Copies every option from a FileActionPanelOptionalSettings onto a FileStorageDropzoneViewModel
 * and returns that same model instance, so a caller can build and adjust the model in one
 * expression. Every listed value is overwritten, including nulls and defaults, so any value set on
 * the model earlier is replaced.
 */
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    public class FileActionComponentBuildHelper
    {
        /// <summary>
        /// Mutates the given model in place rather than building a new one. Neither argument is
        /// null-checked, so a null model or null settings throws a NullReferenceException on the
        /// first assignment.
        /// </summary>
        public static FileStorageDropzoneViewModel ApplyFileActionPanelOptionalSettings(FileStorageDropzoneViewModel model, FileActionPanelOptionalSettings fileActionPanelOptionalSettings)
        {
            model.HeadingInfo = fileActionPanelOptionalSettings.HeadingInfo;
            model.Description = fileActionPanelOptionalSettings.Description;
            model.PreviewEnabled = fileActionPanelOptionalSettings.PreviewEnabled;
            model.FileStorageType = fileActionPanelOptionalSettings.FileStorageType;
            // Writes into the nested DropzoneSettings object, so the model must already have a
            // non-null DropzoneSettings before this call or it throws here.
            model.DropzoneSettings.MaxFiles = fileActionPanelOptionalSettings.MaxFiles;
            model.DropzoneSettings.AcceptedFileTypes = fileActionPanelOptionalSettings.AcceptedFileTypes;
            model.EntityId = fileActionPanelOptionalSettings.EntityId;
            model.EntityName = fileActionPanelOptionalSettings.EntityName;
            model.FileTransformationId = fileActionPanelOptionalSettings.FileTransformationId;
            model.FileTransformationName = fileActionPanelOptionalSettings.FileTransformationName;
            model.EntityFilesCleanupBeforeAdd = fileActionPanelOptionalSettings.EntityFilesCleanupBeforeAdd;
            model.ExtraRelativePath = fileActionPanelOptionalSettings.ExtraRelativePath;
            model.ReferenceId = fileActionPanelOptionalSettings.ReferenceId;
            model.ReferenceName = fileActionPanelOptionalSettings.ReferenceName;
            model.UseUniqueFilePrefix = fileActionPanelOptionalSettings.UseUniqueFilePrefix;
            model.ShowPropertiesInfo = fileActionPanelOptionalSettings.ShowPropertiesInfo;
            model.SimulateSaveFilesError = fileActionPanelOptionalSettings.SimulateSaveFilesError;
            model.HidePreviewImageInfo = fileActionPanelOptionalSettings.HidePreviewImageInfo;
            model.HideFileUsages = fileActionPanelOptionalSettings.HideFileUsages;
            model.DisplayTooltipSettings = fileActionPanelOptionalSettings.DisplayTooltipSettings;
            return model;
        }
    }
}
