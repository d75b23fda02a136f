/*
 * Exports and imports a fixed block of custom base test data as JSON under the file name
 * "customconfig.basetestdata", with both directions enabled only in the debug and test environment
 * modes. Export builds a CustomBaseTestData object holding an id, the test tenant's id, the
 * current UTC time and two lists of two items each. It then serializes that object into the
 * result's Data. Import deserializes such JSON, logs the id and tenant, and counts the list items
 * as added; nothing is stored. Exporting and then importing therefore reports four added items.
 */
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data.CustomConfigImportExporter;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Data.CustomConfigImportExporter
{
    /// <summary>
    /// Custom data 
    /// </summary>
    public class CustomBaseTestConfigImportExporter : ICustomConfigImportExporter
    {
        /// <summary>
        /// The same converter serves both directions, so Export output and Import input share one
        /// JSON format.
        /// </summary>
        private readonly IAuthContractJsonConverter _jsonConverter;
        private readonly IEnvironmentHandler _environmentHandler;
        public CustomBaseTestConfigImportExporter(IAuthContractJsonConverter jsonConverter, IEnvironmentHandler environmentHandler)
        {
            _jsonConverter = jsonConverter;
            _environmentHandler = environmentHandler;
        }
        /// <summary>
        /// FileNameWithoutExtension
        /// </summary>
        public string FileNameWithoutExtension => "customconfig.basetestdata";

        public string GetModuleName()
        {
            return "Base";
        }

        /// <summary>
        /// GetName
        /// </summary>
        /// <returns></returns>
        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

        public double GetSortOrder()
        {
            return 2.0;
        }

        /// <summary>
        /// The mode is read on every access, so a change of EnvironmentMode is reflected at once;
        /// any mode other than DebugEnvironment or TestEnvironment yields false.
        /// </summary>
        public bool ImportEnabled => _environmentHandler.EnvironmentMode == EnvironmentMode.DebugEnvironment || _environmentHandler.EnvironmentMode == EnvironmentMode.TestEnvironment;


        public bool ExportEnabled => _environmentHandler.EnvironmentMode == EnvironmentMode.DebugEnvironment || _environmentHandler.EnvironmentMode == EnvironmentMode.TestEnvironment;

        /// <summary>
        /// Import
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public DataImportResult Import(string jsonData)
        {
            DataImportResult result = new DataImportResult(this);
            try
            {
                // A null or empty string skips deserialization and leaves AddedItems at 0, with
                // only a log entry.
                if (!string.IsNullOrEmpty(jsonData))
                {
                    CustomBaseTestData data = _jsonConverter.DeserializeObject<CustomBaseTestData>(jsonData);
                    // If the converter returns null, the result comes back with no log entry and
                    // no count.
                    if (data != null)
                    {
                        result.Logg.Add($"Id: {data.Id}, TenantId: {data.TenantId}");
                        if (data.TestCustomDataItems != null)
                        {
                            // Each item counts once whatever its content, so the two lists
                            // together give the total; for example, two items plus two items give
                            // AddedItems 4.
                            foreach (var customDataItem in data.TestCustomDataItems)
                            {
                                result.AddedItems++;
                            }
                        }
                        if (data.TestCustomDataItems2 != null)
                        {
                            foreach (var item in data.TestCustomDataItems2)
                            {
                                result.AddedItems++;
                            }
                        }

                    }
                }
                else
                {
                    result.Logg.Add("found no json-data!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from deserialization are returned in the result with their message
                // also logged, never thrown.
                result.Exceptions.Add(ex);
                result.Logg.Add("Error: " + ex.Message);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Export
        /// </summary>
        /// <returns></returns>
        public DataExportResult Export()
        {
            DataExportResult result = new DataExportResult(this);
            try
            {

                // CreatedDateUtc takes the current time, so two exports produce different JSON
                // even though everything else is fixed.
                CustomBaseTestData rootData = new CustomBaseTestData()
                {
                    Id = "TestId",
                    TenantId = TenantDefinitions.GetTestTenant().TenantId,
                    CreatedDateUtc = DateTime.UtcNow,
                    TestCustomDataItems = new System.Collections.Generic.List<CustomBaseTestDataItem>()
                    {
                        new CustomBaseTestDataItem()
                        {
                            Name = "Test1_1",
                            Description = "TestDescription1_1"
                        },
                        new CustomBaseTestDataItem()
                        {
                            Name = "Test1_2",
                            Description = "TestDescription1_2"
                        }

                    },
                    TestCustomDataItems2 = new System.Collections.Generic.List<CustomBaseTestDataItem>()
                    {
                        new CustomBaseTestDataItem()
                        {
                            Name = "Test2_1",
                            Description = "TestDescription2_1"
                        },
                        new CustomBaseTestDataItem()
                        {
                            Name = "Test2_2",
                            Description = "TestDescription2_2"
                        }

                    },


                };

                // This entry is logged before serializing, so a failed export still shows it ahead
                // of the error message.
                result.Logg.Add($"trying to serialize object to json-data!");
                string jsonData = _jsonConverter.SerializeObject(rootData);
                // Data is not assigned when serialization throws, because the catch returns before
                // this line runs.
                result.Data = jsonData;
            }
            catch (Exception ex)
            {
                result.Exceptions.Add(ex);
                result.Logg.Add("Error: " + ex.Message);
                return result;
            }

            return result;
        }


    }

    /// <summary>
    /// CustomBaseTestDataItem
    /// </summary>
    public class CustomBaseTestDataItem
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

    }

}
