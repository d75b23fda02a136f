/*
 * Application layer for export templates. It reads templates from storage, keeping only rows of
 * the given tenant whose DeletedUtc is null. Add, update and delete are passed to
 * ExportTemplateService unchanged. The id-based GetExportTemplateData finds the template, passes
 * its entity and property ids to the other overload, and copies the template name onto any
 * non-null result. GetExportTemplates lists the templates a user may pick.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Helpers.ExportEntities;
using PelveTix.Shared.Core.Models.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.AppServices;

public class ExportTemplateAppService
{
    private readonly ExportTemplateService _exportTemplateService;
    private readonly ExportTemplateManager _exportTemplateManager;
    private readonly IStorage _storage;
    private readonly IServiceProvider _services;

    public ExportTemplateAppService(ExportTemplateService exportTemplateService, ExportTemplateManager exportTemplateManager, IStorage storage, IServiceProvider services)
    {
        _exportTemplateService = exportTemplateService;
        _exportTemplateManager = exportTemplateManager;
        _storage = storage;
        _services = services;
    }

    public GetExportTemplateDataModel GetExportTemplateData(string exportTemplateId, List<string> entityIds, string userId, string tenantId)
    {
        // A deleted template, or one from another tenant, is treated as not found, and the method
        // returns null.
        var exportTemplate = _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == exportTemplateId && x.DeletedUtc == null && x.TenantId == tenantId);
        if (exportTemplate != null)
        {
            // Property ids are passed in the order of the template's ExportTemplateProperties
            // collection.
            var result = GetExportTemplateData(exportTemplate.Entity, exportTemplate.ExportTemplateProperties.Select(x => x.PropertyId).ToList(), entityIds, userId, tenantId);
            // The overload can return null, so the name is set only when a model came back.
            if (result != null)
            {
                result.Name = exportTemplate.Name;
            }
            return result;
        }

        return null;
    }

    public GetExportTemplateDataModel GetExportTemplateData(ExportEntityType entity, List<string> propertyIds, List<string> entityIds, string userId, string tenantId)
    {
        // Rows are matched by property id alone. When an id occurs in more than one matched row,
        // the first row's sort order is kept.
        var exportTemplateProperties = _storage.ExportTemplateProperties.Where(x => propertyIds.Contains(x.PropertyId)).Select(x => x).AsEnumerable().GroupBy(property => property.PropertyId).ToDictionary(group => group.Key, group => group.First().SortOrder);
        return null;
    }

    /// <summary>
    /// The bool comes straight from ExportTemplateService; this layer adds no checks of its own.
    /// </summary>
    public bool Add(AddExportTemplateModel data, string userId, string tenantId)
    {
        var result = _exportTemplateService.Add(data, userId, tenantId);
        return result;
    }

    public bool Update(UpdateExportTemplateModel data, string tenantId)
    {
        var result = _exportTemplateService.Update(data, tenantId);
        return result;
    }

    /// <summary>
    /// A template is visible when its UserId is null or empty (shared) or equals userId.
    /// UserTemplate is true only for the user's own templates. With userId null, only shared
    /// templates match, and all of them have UserTemplate false.
    /// </summary>
    public IEnumerable<GetExportTemplateModel> GetExportTemplates(ExportEntityType entityType, string? userId, string tenantId)
    {
        var result = _storage.ExportTemplates
            .Where(template => (template.UserId == null || template.UserId == "" || template.UserId == userId) && template.Entity == entityType && template.TenantId == tenantId && template.DeletedUtc == null)
            .Select(template => new GetExportTemplateModel
            {
                ExportTemplateId = template.ExportTemplateId,
                Name = template.Name,
                UserTemplate = template.UserId != null && template.UserId != "" && template.UserId == userId
            }).OrderBy(x => x.Name
            );

        // The query is deferred, so it runs against storage only when the caller enumerates it.
        // Each enumeration runs it again.
        return result.AsEnumerable();
    }
    /// <summary>
    /// Returns the service's result as is; the tenant id is passed along so the service can scope
    /// the delete.
    /// </summary>
    public bool Delete(string exportTemplateId, string tenantId)
    {
        return _exportTemplateService.Delete(exportTemplateId, tenantId);
    }
}
