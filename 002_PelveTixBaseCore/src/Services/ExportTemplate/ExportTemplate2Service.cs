/*
 * Creates, updates and soft-deletes export templates scoped to a tenant, using an injected storage
 * and clock. Save runs the validator first and returns its errors without touching storage.
 * Otherwise it either inserts a new template with a generated id, or loads the tenant's existing
 * one, overwrites its fields and adjusts personal ownership. Delete keeps the record and marks it
 * deleted by stamping timestamps.
 */
using Microsoft.Extensions.Logging;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Services.ExportTemplate;

public class ExportTemplate2Service
{
    #region DEPENDENCIES

    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly ILogger<ExportTemplate2Service> _logger;

    public ExportTemplate2Service(IStorage storage, IDateTimeProvider dateTimeProvider,
        ILogger<ExportTemplate2Service> logger)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
        _logger = logger;
    }

    #endregion

    /// <summary>
    /// Returns an empty ServerResponse on success, but an unknown id on update throws instead of
    /// returning an error.
    /// </summary>
    public ServerResponse Save(ExportTemplateSaveModel model, string tenantId)
    {
        var validationErrors = new ExportTemplateSaveValidator(model).Run();
        if (validationErrors.Any()) {
            return new ServerResponse()
            {
                Errors = validationErrors,
            };
        }

        var timeNow = _dateTimeProvider.Now();

        // A null or empty id selects the create branch; any other value must match an existing
        // template of the same tenant.
        if (string.IsNullOrEmpty(model.ExportTemplateId)) {
            var newExportTemplate = new Data.Entities.ExportTemplate(tenantId)
            {
                ExportTemplateId = ConfigIdHelper.GenerateUniqueId(),
                Name = model.Name,
                Description = model.Description,
                EntityId = model.EntityId,
                PropertiesRawJson = model.PropertiesJson,
                PropertiesReadableJson = model.ReadablePropertiesJson,
                CreatedUtc = timeNow,
                ModifiedUtc = timeNow,
            };

            // this statement is useful when both permissions (update and update personal) are granted to the users
            if (model.IsPersonal && !string.IsNullOrEmpty(model.UserId)) {
                // The template stays shared, with no UserId, unless it is flagged personal and a
                // user id is supplied.
                newExportTemplate.UserId = model.UserId;
            }
            
            _storage.Add(newExportTemplate);
            _storage.SaveChanges();
        } else {
            // Filtering on tenant means an id belonging to another tenant is treated as not found.
            var exportTemplate = _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == model.ExportTemplateId && x.TenantId == tenantId);
            if (exportTemplate is null) throw new NullReferenceException("Could not find Export Template with the following ID: " + model.ExportTemplateId);
            
            exportTemplate.Name = model.Name;
            exportTemplate.Description = model.Description;
            exportTemplate.EntityId = model.EntityId;
            exportTemplate.PropertiesRawJson = model.PropertiesJson;
            exportTemplate.PropertiesReadableJson = model.ReadablePropertiesJson;

            // this statement is useful when both permissions (update and update personal) are granted to the users
            if (model.IsPersonal && !string.IsNullOrEmpty(model.UserId) && string.IsNullOrEmpty(exportTemplate.UserId)) {
                // An owner is only assigned when the template has none, so an existing owner is
                // never replaced by a different user.
                exportTemplate.UserId = model.UserId;
            } else if (!model.IsPersonal && !string.IsNullOrEmpty(exportTemplate.UserId)) {
                // Switching IsPersonal off makes the template shared again; IsPersonal with an
                // empty UserId leaves ownership unchanged.
                exportTemplate.UserId = null;
            }
            
            _storage.SaveChanges();
        }

        return new ServerResponse();
    }

    public ServerResponse Delete(string id, string tenantId)
    {
        var response = new ServerResponse();

        var exportTemplate =
            _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == id && x.TenantId == tenantId);
        // A missing or other-tenant record is reported in Errors rather than thrown, unlike Save.
        if (exportTemplate is null) {
            response.Errors.Add("Entity could not be found, or it might have been deleted");
            return response;
        }

        // An already deleted template returns success without changing its timestamps, so repeated
        // deletes are harmless.
        if (exportTemplate.DeletedUtc is not null) return response;

        // Both timestamps take the same instant, so ModifiedUtc equals DeletedUtc after a delete.
        var timeNow = _dateTimeProvider.Now();
        exportTemplate.DeletedUtc = timeNow;
        exportTemplate.ModifiedUtc = timeNow;

        _storage.SaveChanges();

        return response;
    }

    public class ExportTemplateSaveModel : IExportTemplateValidationModel
    {
        public string? ExportTemplateId { get; set; }
        public string EntityId { get; set; } = null!;
        public string Name { get; set; } = null!;
        public string? Description { get; set; }
        public bool IsPersonal { get; set; }
        public string? UserId { get; set; }
        public string? PropertiesJson { get; set; }
        public string? ReadablePropertiesJson { get; set; }
    }
}

/// <summary>
/// ExportTemplateSaveModel implements this, and it declares only EntityId and Name.
/// </summary>
public interface IExportTemplateValidationModel
{
    public string EntityId { get; set; }
    public string Name { get; set; }
}
