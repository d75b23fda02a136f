using Microsoft.Extensions.Logging;

namespace PelveTix.Shared.Core.Data.DataImporters
{
    /// <summary>
    /// Writes an import result to the log at several levels.
    /// </summary>
    public class DataImportResultLogHelper
    {
        public static void Log(ILogger logger, DataImportResult dataImportResult)
        {
            string isSuccess;

            if (dataImportResult.IsSuccessful)
            {
                isSuccess = "Success!";
            }
            else
            {
                isSuccess = "Failed!";
            }

            // A successful run with no changes is reported as "Nothing has changed!" instead of
            // "Success!". A failed run always reports "Failed!".
            if (dataImportResult.IsSuccessful && dataImportResult.IsDirty == false)
            {
                isSuccess = "Nothing has changed!";
            }

            logger.LogInformation("Data import: '" + dataImportResult.NameOfImportJob + "' " + isSuccess);

            if (dataImportResult.Logg.Count > 0)
            {
                foreach (var item in dataImportResult.Logg)
                {
                    // Detailed log lines go out at Debug level, so they are hidden unless that
                    // level is enabled.
                    logger.LogDebug(item);
                }
            }

            if (dataImportResult.Exceptions.Count > 0)
            {
                foreach (var ex in dataImportResult.Exceptions)
                {
                    logger.LogError(ex, "Failed! Exception: ");
                }
            }

            // The summary is always written, even after a failure. For example, "added: 2,
            // modified: 1, deleted: 0 (3) items".
            logger.LogInformation("Summary: added: " + dataImportResult.AddedItems + ", modified: " + dataImportResult.ModifiedItems + ", deleted: " + dataImportResult.DeletedItems + " (" + dataImportResult.TotalItems + ") items");
        }
    }
}
