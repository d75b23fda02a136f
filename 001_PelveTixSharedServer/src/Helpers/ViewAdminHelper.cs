using System.Linq;

namespace PelveTix.Shared.Server.Helpers
{
    /// <summary>
    /// Paths starting with "~/" are app-relative Razor view files. The three error entries below
    /// are request routes, not files. The component entries have no "~" prefix. Keep each group's
    /// form when adding or moving a path.
    /// </summary>
    public class ViewAdminHelper
    {
        /// <summary>
        /// Set the default paths from DefaultThemeView if not set otherwise from application.
        /// Custom application should copy this views to application to overwrite it and adjust with css settings and reduced/enchanced logic.
        /// This should also make it possible to have different kind of application for different modules and projects.
        /// </summary>
        public const string BaseLayoutPath = "~/Areas/Admin/Views/Shared/_Layout.cshtml";
        public const string BasePageHeadingPath = "~/Areas/Admin/Views/Shared/_PageHeading.cshtml";
        public const string BaseCustomFieldManagerPath = "~/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml";
        public const string BaseCustomFieldShowManagerPath = "~/Areas/Admin/Views/Shared/CustomField/_CustomFieldShowManager.cshtml";
        public const string BaseCustomFieldListColumnManagerPath = "~/Areas/Admin/Views/Shared/CustomField/_CustomFieldListColumnManager.cshtml";
        public const string BaseCustomFieldPropertyModalPath = "~/Areas/Admin/Views/Shared/CustomField/_CustomFieldPropertyModal.cshtml";
        public const string EncryptionHandlerPath = "~/Areas/Admin/Views/Shared/_EncryptionHandler.cshtml";
        public const string FormRequiredSpinnerPath = "~/Areas/Admin/Views/Shared/_RequiredSpinner.cshtml";
        public const string BaseDropZonePath = "~/Areas/Admin/Views/FileStorage/DropZone.cshtml";

        /// <summary>
        /// These are routes (area/controller/action) with no ".cshtml" suffix, so they are used as
        /// redirect or re-execute targets, not as view names.
        /// </summary>
        public const string BasePageError404Path = "/Admin/Home/Error404";
        public const string BasePageError500Path = "/Admin/Home/Error500";
        public const string BasePageErrorExceptionPath = "/Admin/Home/ErrorException";

        public const string FileAttachmentComponentPath = "/Areas/Admin/Views/Shared/Components/FileAttachment/Default.cshtml";
        public const string TwoColumnRightSideAdjustingComponentPath = "/Areas/Admin/Views/Shared/Components/TwoColumnRightSideAdjusting/Default.cshtml";

    }
}
