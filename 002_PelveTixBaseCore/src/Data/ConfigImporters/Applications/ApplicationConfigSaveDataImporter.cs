/*
 * Saves application configs as JSON rows in ConfigInfoSaveData. A row is added when none matches,
 * and it is rewritten only when the MD5 checksum of the new JSON differs from the stored checksum.
 * Import serializes each application, hashes the JSON with GetMD5Checksum, looks up the row, and
 * counts adds and changes in the returned DataImportResult. Storage and the clock come from the
 * constructor, and the JSON converter comes from a factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.SharedImplementations.AuthContract;

namespace PelveTix.Base.Core.Data.ConfigImporters.Applications
{
    public class ApplicationConfigSaveDataImporter : IApplicationConfigImporter, IConfigSortable
    {
        private IAuthContractJsonConverter _jsonConverter;
        private IStorage _storage;
        private IDateTimeProvider _dateTimeProvider;

        public ApplicationConfigSaveDataImporter(IStorage storage, IDateTimeProvider dateTimeProvider)
        {
            _jsonConverter = AuthContractJsonConverterFactory.Create();
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
        }

        public string GetModuleName()
        {
            return "Base";
        }

        public string GetName()
        {
            // Reflection gives the declaring class name, so this returns
            // "ApplicationConfigSaveDataImporter".
            return System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        public double GetSortOrder()
        {
            return 3;
        }

        public DataImportResult Import(IEnumerable<ApplicationConfig> applications)
        {
            var saveResult = new DataImportResult(this);

            // When the list is null or empty, the result is returned with no items counted.
            if (applications != null && applications.Any())
            {
                foreach (var application in applications)
                {
                    // Applications with a null or empty Name are skipped and are not counted.
                    if (!string.IsNullOrEmpty(application.Name))
                    {
                        var newSaveJsonData = _jsonConverter.SerializeObject(application);
                        string md5Checksum = GetMD5Checksum(newSaveJsonData);
                        // The row is matched on type, application id and name together, so an
                        // application whose name changes gets a new row and the old row is left as
                        // it is.
                        var dbModel = _storage.ConfigInfoSaveData.FirstOrDefault(x =>
                            x.ConfigInfoType == ConfigInfoType.ApplicationConfig
                            && x.ExternalId == application.ApplicationId
                            && x.Name == application.Name
                        );
                        if (dbModel == null)
                        {
                            // On the add path, a row is written only when serialization produced
                            // non-empty JSON.
                            if (!string.IsNullOrEmpty(newSaveJsonData))
                            {
                                _storage.Add(new ConfigInfoSaveData()
                                {
                                    Id = Guid.NewGuid().ToString(),
                                    ExternalId = application.ApplicationId,
                                    Name = application.Name,
                                    ConfigInfoType = ConfigInfoType.ApplicationConfig,
                                    JsonData = newSaveJsonData,
                                    CheckSum = md5Checksum,
                                    CreatedUtc = _dateTimeProvider.Now(),
                                    ModifiedUtc = _dateTimeProvider.Now()
                                });
                                // Changes are saved per item, so rows saved before a later failure
                                // stay stored.
                                _storage.SaveChanges();

                                saveResult.AddedItems++;
                            }
                        } else
                        {
                            // When the checksum is the same, nothing is written and nothing is
                            // counted.
                            if (dbModel.CheckSum != md5Checksum)
                            {
                                dbModel.JsonData = newSaveJsonData;
                                dbModel.CheckSum = md5Checksum;
                                dbModel.ModifiedUtc = _dateTimeProvider.Now();

                                _storage.SaveChanges();

                                saveResult.ModifiedItems++;
                            }
                        }
                    }
                }
            }
            return saveResult;
        }
        
        public static string GetMD5Checksum(string input)
        {
            using (var md5 = MD5.Create())
            {
                // Encoding.ASCII replaces each character outside the ASCII range with '?' before
                // hashing.
                var inputBytes = Encoding.ASCII.GetBytes(input);
                var hashBytes = md5.ComputeHash(inputBytes);

                var sb = new StringBuilder();
                // The 16 hash bytes become 32 uppercase hex characters; for example, byte 0x0A
                // appends "0A".
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
