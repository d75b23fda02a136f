/*
 * Supplies a fixed test entity for the export template feature: three static properties, one
 * custom field and four rows of hard-coded values. GetAllProperties merges the static and custom
 * properties and sorts them by SortOrder. GetData returns one ExportTemplateDataItem per static
 * property, each holding one value per row, so the same index across the items forms one row. The
 * tenant, entity id, custom field id and parameter arguments do not affect any result.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Shared.Core.Models.ExportTemplate;
using PelveTix.Shared.Core.Services.ExportTemplate;

namespace PelveTix.Base.Core.Services.ExportTemplate;

public class TestEntityExportTemplateEntityService : IExportTemplateEntityService
{
    public const string GlobalId = "TestEntityId";

    public string Id { get; set; }
    public string Name { get; set; }
    public string CustomFieldEntityId { get; set; }

    // StaticProperties
    private readonly ExportTemplateEntityProperty _nameProperty = new("1", "Name", 1, ExportTemplateEntityPropertyType.String, false);
    private readonly ExportTemplateEntityProperty _descProperty = new("2", "Description", 5, ExportTemplateEntityPropertyType.String, false);
    private readonly ExportTemplateEntityProperty _dateProperty = new("3", "Date", 3, ExportTemplateEntityPropertyType.Date, false);

    /// <summary>
    /// Holds the three static properties in insertion order. Callers only ever receive sorted
    /// copies of it.
    /// </summary>
    private readonly List<ExportTemplateEntityProperty> _staticProperties;

    /// <summary>
    /// The property fields are initialized before the constructor body runs, so the list can
    /// reference them here.
    /// </summary>
    public TestEntityExportTemplateEntityService()
    {
        Id = GlobalId;
        Name = "Test Entity";
        CustomFieldEntityId = "PelveTix_Base_CustomFieldDefinition_General";

        _staticProperties = new List<ExportTemplateEntityProperty>
        {
            _nameProperty,
            _descProperty,
            _dateProperty,
        };
    }

    /// <summary>
    /// Returns a new list on each call, so the AddRange in GetAllProperties does not change
    /// _staticProperties.
    /// </summary>
    public List<ExportTemplateEntityProperty> GetStaticProperties()
    {
        return _staticProperties.OrderBy(x => x.SortOrder).ToList();
    }

    /// <summary>
    /// tenantId is not read, and one fixed custom field is built on every call.
    /// </summary>
    public List<ExportTemplateEntityProperty> GetCustomFields(string tenantId)
    {
        var customFields = new List<ExportTemplateEntityProperty>()
        {
            new("CF_1", "Custom field test", 100, ExportTemplateEntityPropertyType.String, true),
        };

        return customFields;
    }

    /// <summary>
    /// Sorting again after the merge places the custom field among the static properties by
    /// SortOrder rather than always at the end.
    /// </summary>
    public List<ExportTemplateEntityProperty> GetAllProperties(string tenantId)
    {
        var staticProperties = GetStaticProperties();
        var customFields = GetCustomFields(tenantId);

        staticProperties.AddRange(customFields);

        return staticProperties.OrderBy(x => x.SortOrder).ToList();
    }

    /// <summary>
    /// Only the three static properties get data items, so the custom field has no item. Every
    /// value is a string; the Date column is written as year-month-day text.
    /// </summary>
    public List<ExportTemplateDataItem> GetData(List<string> entityIds, List<string> customFieldIds, Dictionary<string, string> customParameters, string tenantId)
    {
        var nameData = new ExportTemplateDataItem
        {
            PropertyId = _nameProperty.Id,
            Values = new List<string>
            {
                "Birdy Nam Nam",
                "Fisherman",
                "Quack",
                "Snacky",
            }
        };

        var descData = new ExportTemplateDataItem
        {
            PropertyId = _descProperty.Id,
            Values = new List<string>
            {
                "A nice bird",
                "A very fine fish",
                "A frog",
                "A nice little snake",
            }
        };

        var dateData = new ExportTemplateDataItem
        {
            PropertyId = _dateProperty.Id,
            Values = new List<string>
            {
                "2022-09-21",
                "2022-09-22",
                "2022-08-10",
                "2022-07-01",
            }

        };

        return new List<ExportTemplateDataItem> { nameData, descData, dateData };
    }

    /// <summary>
    /// The fixed set above is every test entity there is, so all entities give the same data.
    /// </summary>
    public List<ExportTemplateDataItem> GetAllEntitiesData(List<string> customFieldIds, Dictionary<string, string> customParameters, string tenantId)
    {
        // Passing null for the entity ids has no effect because GetData never reads that argument.
        return GetData(null, customFieldIds, customParameters, tenantId);
    }
}
