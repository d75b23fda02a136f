/*
 * Checks a file archive item model for its required ids and file data. It adds one message to the
 * caller's list for each missing value instead of throwing, so every gap is reported in one pass.
 */
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models.FileArchiveItem;

namespace PelveTix.Custom.Core.Services.AddressService.ValidationRules
{
    // Rule to validate that the required fields are provided
    public class FileArchiveItemRequiredFields : IValidationRule
    {
        private readonly IFileArchiveItemValidationModel _data;

        public FileArchiveItemRequiredFields(IFileArchiveItemValidationModel data)
        {
            _data = data;
        }

        public void Run(ICollection<string> foundErrors)
        {
            if (string.IsNullOrEmpty(_data.FileArchiveItemId))
                foundErrors.Add("FileStorageItemId is required");

            if (string.IsNullOrEmpty(_data.TenantId))
                foundErrors.Add("TenantId is required");

            // Returning here avoids dereferencing a null Data in the file name and URL checks
            // below.
            if (_data.Data == null)
            {
                foundErrors.Add("FileStorage data is missing");
                return;
            }

            if (string.IsNullOrEmpty(_data.Data.FileName))
                foundErrors.Add("FileName is required");

            if (string.IsNullOrEmpty(_data.Data.FileUrl))
                foundErrors.Add("FileUrl is required");
        }
    }
}
