/*
 * Creates, updates and soft-deletes export templates within one tenant. Each call returns a
 * ServerResponse whose Errors list holds any validation or lookup failures. Save validates first
 * and then either inserts a row with a generated id or rewrites an existing row, deciding the
 * owner from IsPersonal and UserId. Delete sets DeletedUtc instead of removing the row, so queries
 * that skip rows with DeletedUtc set stop returning it. Both methods read the current time from
 * the injected provider.
 */
using System;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.ExportTemplate;
using PelveTix.Shared.Core.Services.ExportTemplate;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Core.Services.ExportTemplate
{
    public class ExportTemplateService : IExportTemplateService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly ILogger<ExportTemplateService> _logger;

        public ExportTemplateService(IStorage storage, IDateTimeProvider dateTimeProvider,
            ILogger<ExportTemplateService> logger)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _logger = logger;
        }

        public ServerResponse Save(ExportTemplateSaveModel model, string tenantId)
        {
            // Validation runs before any storage access, so an invalid model returns its errors
            // and nothing is written.
            var validationErrors = new ExportTemplateSaveValidator(model).Run();
            if (validationErrors.Any())
            {
                return new ServerResponse()
                {
                    Errors = validationErrors
                };
            }

            // One timestamp is taken so that a new row gets the same value in CreatedUtc and
            // ModifiedUtc.
            var now = _dateTimeProvider.Now();
            // Add
            if (string.IsNullOrEmpty(model.ExportTemplateId))
            {
                // A null or empty ExportTemplateId selects the insert path, and the new id comes
                // from ConfigIdHelper.
                var dbModelExportTemplate = new Data.Entities.ExportTemplate(tenantId)
                {
                    ExportTemplateId = ConfigIdHelper.GenerateUniqueId(),
                    Name = model.Name,
                    Description = model.Description,
                    EntityId = model.EntityId,
                    PropertiesRawJson = model.PropertiesJson,
                    PropertiesReadableJson = model.ReadablePropertiesJson,
                    CreatedUtc = now,
                    ModifiedUtc = now
                };

                // A new template is personal only when IsPersonal is set and a user id is
                // supplied. Otherwise this code assigns no UserId and the template is shared.
                if (model.IsPersonal && !string.IsNullOrEmpty(model.UserId))
                {
                    dbModelExportTemplate.UserId = model.UserId;
                }

                _storage.Add(dbModelExportTemplate);
                _storage.SaveChanges();


            }
            else // Update
            {
                // The lookup is scoped to the tenant but does not test DeletedUtc. A soft-deleted
                // template is therefore matched and updated, and this path never clears
                // DeletedUtc.
                var dbModelExportTemplate = _storage.ExportTemplates
                    .FirstOrDefault(x => x.ExportTemplateId == model.ExportTemplateId && x.TenantId == tenantId);
                // A missing row throws here instead of returning an error response, unlike Delete.
                if (dbModelExportTemplate == null)
                    throw new NullReferenceException(
                        "Could not find Export Template with the following ID: " + model.ExportTemplateId);

                dbModelExportTemplate.Name = model.Name;
                dbModelExportTemplate.Description = model.Description;
                dbModelExportTemplate.EntityId = model.EntityId;
                dbModelExportTemplate.PropertiesRawJson = model.PropertiesJson;
                dbModelExportTemplate.PropertiesReadableJson = model.ReadablePropertiesJson;

                // Ownership changes in only two directions: a shared template becomes personal
                // when IsPersonal and a user id are given, and a personal template becomes shared
                // when IsPersonal is false. An existing owner is never replaced. For example, with
                // stored UserId "a" and a model with IsPersonal true and UserId "b", neither
                // branch runs and "a" stays.
                if (model.IsPersonal && !string.IsNullOrEmpty(model.UserId) &&
                    string.IsNullOrEmpty(dbModelExportTemplate.UserId))
                {
                    dbModelExportTemplate.UserId = model.UserId;
                }
                else if (!model.IsPersonal && !string.IsNullOrEmpty(dbModelExportTemplate.UserId))
                {
                    dbModelExportTemplate.UserId = null;
                }

                _storage.SaveChanges();
            }

            return new ServerResponse();
        }

        public ServerResponse Delete(string id, string tenantId)
        {
            var response = new ServerResponse();
            // An unknown id or a tenant mismatch is reported as an error. An already deleted row
            // returns an empty response without touching its timestamps, so repeated calls keep
            // the first deletion time.
            var dbModel = _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == id && x.TenantId == tenantId);
            if (dbModel == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }

            if (dbModel.DeletedUtc != null)
            {
                return response;
            }

            var now = _dateTimeProvider.Now();

            // DeletedUtc and ModifiedUtc share one timestamp.
            dbModel.DeletedUtc = now;
            dbModel.ModifiedUtc = now;
            _storage.SaveChanges();

            return response;
        }
    }
}
