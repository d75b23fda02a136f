/*
 * A plain property bag for one file entry that has no behaviour of its own; every member is a
 * public get/set property, and the nullable ones may stay unset.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField {

    public class CustomFieldInternalUrlFile {

        public string Name { get; set; }

        public string Url { get; set; }

        public string? Category { get; set; }

        public bool IsInternal { get; set; }

        public string? GetUrl { get; set; }

        public string? HtmlTitle { get; set; }

        public string? FileArchieveId { get; set; }

        public string? FolderUrl { get; set; }

        public FileCategoryType FileCategoryType { get; set; }

        /// <summary>
        /// Width and Height are nullable, so null means no size was given, which is distinct from
        /// zero.
        /// </summary>
        public int? Width { get; set; }

        public int? Height { get; set; }

        public string? EntityId { get; set; }
    }
}
