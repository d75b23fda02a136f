/*
 * Serves the admin export-template pages. It reads stored templates scoped by tenant, and by
 * owning user where applicable. It resolves the entity-specific service named by a template's
 * entity id. It then passes property JSON and the fetched rows to ExportTemplateDataManager to
 * build the export data model. GetFullExportDataByEntityId ignores stored templates and builds the
 * column layout from every property of the entity. In that layout, select and radio custom fields
 * become categories that list their options. Save and Delete delegate to IExportTemplateService
 * and turn any exception into a logged, generic error. The remaining methods shape templates and
 * entities into list items for views.
 */
using ClosedXML.Excel;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;
using PelveTix.Shared.Core.Models.ExportTemplate;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services.ExportTemplate;

namespace PelveTix.Base.Server.Areas.Admin.Code.ExportTemplate;

public class ExportTemplateWebAppService : IExportTemplateWebAppService
{
    private readonly IStorage _storage;
    private readonly ILogger<ExportTemplateWebAppService> _logger;
    private readonly IExportTemplateService _exportTemplateService;
    private readonly IExportTemplateEntityServiceResolver _exportTemplateEntityServiceResolver;
    private readonly ExportTemplateDataManager _exportTemplateDataManager;

    public ExportTemplateWebAppService(IStorage storage, ILogger<ExportTemplateWebAppService> logger, IExportTemplateService exportTemplateService, IExportTemplateEntityServiceResolver exportTemplateEntityServiceResolver, ExportTemplateDataManager exportTemplateDataManager)
    {
        _storage = storage;
        _logger = logger;
        _exportTemplateService = exportTemplateService;
        _exportTemplateEntityServiceResolver = exportTemplateEntityServiceResolver;
        _exportTemplateDataManager = exportTemplateDataManager;
    }

    /// <summary>
    /// Returns an empty model with no Name when no template matches the id and tenant. Unlike the
    /// list and edit lookups, this one does not filter on DeletedUtc or UserId.
    /// </summary>
    public ExportTemplateDataModel GetExportTemplateData(string exportTemplateId, List<string> entityIds, Dictionary<string, string> customParameters, string tenantId)
    {
        var response = new ExportTemplateDataModel();
        var exportTemplate = _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == exportTemplateId && x.TenantId == tenantId);
        if (exportTemplate != null)
        {
            var exportTemplateEntityService = _exportTemplateEntityServiceResolver.ResolveById(exportTemplate.EntityId);
            var customFieldIds = _exportTemplateDataManager.GetCustomFieldIdsFromJson(exportTemplate.PropertiesReadableJson);

            var entities = new List<ExportTemplateDataItem>();

            // When entityIds is null or empty the data fetch is skipped, so the model is built
            // from the template's readable JSON with an empty row list.
            if (entityIds != null && entityIds.Any())
            {
                entities = exportTemplateEntityService.GetData(entityIds, customFieldIds, customParameters, tenantId);
            }

            // The data manager returns a fresh model, so Name is assigned afterwards, not before.
            response = _exportTemplateDataManager.GetExportTemplateDataModel(exportTemplate.PropertiesReadableJson, entities);
            response.Name = exportTemplate.Name;
        }

        return response;
    }

    /// <summary>
    /// Exports every record of the entity using all of its own properties instead of a saved
    /// template's column selection.
    /// </summary>
    public ExportTemplateDataModel GetFullExportDataByEntityId(string entityId, Dictionary<string, string> customParameters, string tenantId)
    {
        var exportTemplateEntityService = _exportTemplateEntityServiceResolver.ResolveById(entityId);

        // This is a deferred query over the returned collection. It is re-evaluated at the
        // customFieldIds step and again inside PrepareExportTemplateJsonItem, each time filtering
        // to IsCurrentEntity and ordering by SortOrder then Name.
        var allProperties = exportTemplateEntityService.GetAllProperties(tenantId)
            .Where(x => x.IsCurrentEntity)
            .OrderBy(x => x.SortOrder)
            .ThenBy(x => x.Name);

        // The custom-field ids serve two purposes: loading the CustomField definitions and asking
        // the entity service for the custom values of each record.
        var customFieldIds = allProperties.Where(x => x.IsCustomField).Select(x => x.Id).ToList();

        var exportTemplateDataItems = PrepareExportTemplateJsonItem(allProperties, customFieldIds);

        var entities = exportTemplateEntityService.GetAllEntitiesData(customFieldIds, customParameters, tenantId);

        var response = _exportTemplateDataManager.GetExportTemplateDataModel(exportTemplateDataItems, entities);
        return response;
    }

    /// <summary>
    /// Maps each property to one top-level column item in the same order. A property whose custom
    /// field has listed options becomes a category: its display name is the option listing and its
    /// single child is the real field.
    /// </summary>
    private List<ExportTemplateJsonItem> PrepareExportTemplateJsonItem(IEnumerable<ExportTemplateEntityProperty> allProperties, List<string> customFieldIds)
    {
        var customFields = _storage.CustomFields.Where(x => customFieldIds.Contains(x.CustomFieldId)).ToList();

        return allProperties.Select(property =>
        {
            // Despite the name, this is the custom-field definition. It is null for properties
            // that are not custom fields, which leaves fieldsString empty and yields a plain
            // column.
            var category = customFields.FirstOrDefault(customField => customField.CustomFieldId == property.Id);

            var fieldsString = "";
            // A Select or Radio field with empty OptionValuesJson is also treated as a plain
            // column.
            if (!string.IsNullOrEmpty(category?.OptionValuesJson))
            {
                if (category.FieldType == CustomFieldType.Select || category.FieldType == CustomFieldType.Radio)
                {
                    var optionValues = JsonConvert.DeserializeObject<List<string>>(category.OptionValuesJson);

                    var optionFields = JsonConvert.DeserializeObject<List<string>>(category.OptionFieldsJson);

                    // Option texts ["Yes","No"] with values ["1","0"] give "Yes => 1, No => 0". If
                    // the counts differ or the texts deserialize to null, only the values are
                    // listed, as "1, 0".
                    if (optionValues != null && optionFields != null && optionValues.Count == optionFields.Count)
                    {
                        fieldsString = string.Join(", ", optionFields.Zip(optionValues, (text, value) => $"{text} => {value}"));
                    }
                    else
                    {
                        fieldsString = string.Join(", ", optionValues ?? Enumerable.Empty<string>());
                    }
                }
            }

            var isCategory = false;
            var categoryName = property.Name;
            List<ExportTemplateJsonItem> categoryChildren = null;
            var categoryIsCustomField = property.IsCustomField;

            if (!string.IsNullOrEmpty(fieldsString))
            {
                isCategory = true;
                categoryName = fieldsString;
                // The parent category keeps the property's Id but is flagged as not a custom
                // field. The child below carries the property's real name and IsCustomField flag.
                categoryIsCustomField = false;

                categoryChildren =
                [
                    new ExportTemplateJsonItem
                    {
                        Id = property.Id,
                        Name = property.Name,
                        ExportTitle = property.Name,
                        IsCategory = false,
                        IsCustomField = property.IsCustomField,
                        Children = null
                    }
                ];
            }

            // For a property without options this is a plain column with its own name and flags
            // and null Children.
            return new ExportTemplateJsonItem
            {
                Id = property.Id,
                Name = categoryName,
                ExportTitle = categoryName,
                IsCategory = isCategory,
                IsCustomField = categoryIsCustomField,
                Children = categoryChildren
            };
        }).ToList();
    }

    /// <summary>
    /// Lists non-deleted templates of the tenant that are either shared (null or empty UserId) or
    /// owned by the current user. The entity name comes from the registered entities and is empty
    /// when none matches.
    /// </summary>
    public IList<ExportTemplateListItem> GetExportTemplateListItems(string tenantId, string currentUserId)
    {
        var result = new List<ExportTemplateListItem>();
        // The registered entities are fetched once here and searched in memory for each template
        // in the loop.
        var resolver = _exportTemplateEntityServiceResolver.GetAllExportTemplateEntities();
        var query = _storage.ExportTemplates
                .Where(x => x.DeletedUtc == null && x.TenantId == tenantId 
                                                 && (string.IsNullOrEmpty(x.UserId) || x.UserId == currentUserId)
                )
                .Select(x => new
                {
                    x.ExportTemplateId,
                    x.EntityId,
                    x.Name
                });
        var exportTemplates = query.ToList();
        foreach (var exportTemplate in exportTemplates)
        {
            var entity = resolver.FirstOrDefault(x => x.Id == exportTemplate.EntityId);
            result.Add(new ExportTemplateListItem()
            {
                ExportTemplateId = exportTemplate.ExportTemplateId,
                Name = exportTemplate.Name,
                Entity = entity?.Name ?? string.Empty
            });
        }
        return result;
    }

    /// <summary>
    /// The add form only needs the list of registered entities to choose from.
    /// </summary>
    public ExportTemplateAddEditViewModel GetExportTemplateAddViewModel()
    {
        var result = new ExportTemplateAddEditViewModel();
        var entities = _exportTemplateEntityServiceResolver.GetAllExportTemplateEntities().Select(x => new SelectListItem { Value = x.Id, Text = x.Name }).ToList();
        result.Entities = entities;
        return result;
    }

    /// <summary>
    /// Uses the same tenant and ownership filter as the list, without the DeletedUtc check. A miss
    /// returns an empty model with no Entities set.
    /// </summary>
    public ExportTemplateAddEditViewModel GetExportTemplateEditViewModel(string exportTemplateId, string tenantId, string currentUserId)
    {
        var result = new ExportTemplateAddEditViewModel();
        var exportTemplate = _storage.ExportTemplates.FirstOrDefault(x => x.ExportTemplateId == exportTemplateId && x.TenantId == tenantId
                                                                          && (string.IsNullOrEmpty(x.UserId) || x.UserId == currentUserId));
        if (exportTemplate != null)
        {
            result.ExportTemplateId = exportTemplate.ExportTemplateId;
            result.EntityId = exportTemplate.EntityId;
            result.Name = exportTemplate.Name;
            result.Description = exportTemplate.Description;
            // The edit form receives the raw properties JSON, whereas GetExportTemplateData reads
            // the readable JSON.
            result.PropertiesJson = exportTemplate.PropertiesRawJson;
            // A template counts as personal exactly when it has an owning UserId.
            result.IsPersonal = !string.IsNullOrEmpty(exportTemplate.UserId);

            var exportTemplateEntityService = _exportTemplateEntityServiceResolver.ResolveById(exportTemplate.EntityId);
            // The entity list offers only the template's own entity, not every registered one.
            var entities = new List<SelectListItem>() { new()
            {
                Value = exportTemplateEntityService.Id, 
                Text = exportTemplateEntityService.Name
            }};
            
            result.Entities = entities;
        }

        return result;
    }

    /// <summary>
    /// An unresolved entity id yields an empty list, not null.
    /// </summary>
    public ICollection<ExportTemplateEntityProperty> GetPropertiesByEntityId(string id, string tenantId)
    {
        var exportTemplateEntityService = _exportTemplateEntityServiceResolver.ResolveById(id);
        if (exportTemplateEntityService != null)
        {
            return exportTemplateEntityService.GetAllProperties(tenantId);
        }
        return new List<ExportTemplateEntityProperty>();
    }

    /// <summary>
    /// Applies the same shared-or-owned and not-deleted filter as GetExportTemplateListItems,
    /// limited to one entity.
    /// </summary>
    public IList<SelectListItem> GetExportTemplatesByEntityIdAsSelectList(string id, string tenantId, string currentUserId)
    {
        var result= _storage.ExportTemplates
            .Where(x => x.EntityId == id && x.DeletedUtc == null && x.TenantId == tenantId 
                                         && ( string.IsNullOrEmpty(x.UserId) || x.UserId == currentUserId))
            .Select(x => new SelectListItem() { Value = x.ExportTemplateId, Text = x.Name}).ToList();
        return result;
    }

    /// <summary>
    /// The current user is always passed as UserId, and IsPersonal is sent alongside it. Errors the
    /// service reports come back in its own response. An exception is logged and replaced by a
    /// generic message on a new response.
    /// </summary>
    public ServerResponse Save(ExportTemplateSaveViewModel model, string currentUserId, string tenantId)
    {
        var result = new ServerResponse();
        try
        {
            result = _exportTemplateService.Save(new ExportTemplateSaveModel
            {
                ExportTemplateId = model.Id,
                EntityId = model.EntityId,
                Name = model.Name,
                Description = model.Description,
                PropertiesJson = model.PropertiesJson,
                ReadablePropertiesJson = model.ReadablePropertiesJson,
                IsPersonal = model.IsPersonal,
                UserId = currentUserId
            }, tenantId);
        }
        catch (Exception e)
        {
            _logger.LogError(e, e.Message);
            result.Errors.Add("An unexpected error occured on the server");
        }

        return result;
    }

    /// <summary>
    /// Follows the same pattern as Save: a thrown exception is logged and reported as a generic
    /// error, and any other result is returned as the service produced it.
    /// </summary>
    public ServerResponse Delete(string id, string tenantId)
    {
        var result = new ServerResponse();
        try
        {
            result = _exportTemplateService.Delete(id, tenantId);
        }
        catch (Exception e)
        {
            _logger.LogError(e, e.Message);
            result.Errors.Add("An unexpected error occured on the server");
        }

        return result;
    }

    /// <summary>
    /// Returns only shared templates, matched by a null UserId. A template with an empty-string
    /// UserId, treated as shared elsewhere, is excluded here. Deleted templates are not filtered
    /// out.
    /// </summary>
    public IEnumerable<SelectListItem> GetListItems(string tenantId, string entityServiceId)
    {
        var exportTemplates = _storage.ExportTemplates.Where(x => x.EntityId == entityServiceId && x.UserId == null && x.TenantId == tenantId)
            .Select(x => new SelectListItem(x.Name, x.ExportTemplateId)).ToList();
        return exportTemplates;
    }
}
