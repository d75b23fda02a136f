/*
 * Reports missing required file item fields into a caller-supplied error collection, using both
 * ErrorKeys constants and literal messages. Each check appends on its own, so one run can report
 * several problems.
 */
using System.Collections.Generic;
using PelveTix.Base.Core.Definitions;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FileItem;

namespace PelveTix.Base.Core.Services.FileItems.ValidationRules
{
    public class FileItemRequiredFields : IValidationRule
    {
        private readonly IFileItemValidationModel _data;

        public FileItemRequiredFields(IFileItemValidationModel data)
        {
            _data = data;
        }

        public void Run(ICollection<string> foundErrors)
        {
            if (string.IsNullOrEmpty(_data.TenantId))
                foundErrors.Add("TenantId is empty!");

            if (string.IsNullOrEmpty(_data.EntityId))
                foundErrors.Add(ErrorKeys.FileEntityItemEntityIdRequired);

            // A value of zero is treated as an unset storage or category type.
            if (_data.FileStorageType == 0)
                foundErrors.Add("FileStorage type is undefined!");

            if (_data.FileCategoryType == 0)
                foundErrors.Add("FileCategoryType type is undefined!");

            // A null meta item list passes. Each meta item present must have a URL and a MIME
            // type, and the errors repeat for every item that lacks them.
            if (_data.FileMetaItems != null)
            {
                foreach (var fileMetaItem in _data.FileMetaItems)
                {
                    if (string.IsNullOrEmpty(fileMetaItem.FileUrl))
                        foundErrors.Add("FileUrl is empty in file meta item!");

                    if (string.IsNullOrEmpty(fileMetaItem.FileMimeType))
                        foundErrors.Add("FileMimeType is empty in file meta item!");
                }
            }
        }
    }
}
