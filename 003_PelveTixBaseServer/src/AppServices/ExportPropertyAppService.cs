/*
 * Builds the exportable property list for an entity type and template. It first reads the
 * template's stored property rows into a map from property id to sort order. It then accepts only
 * the default entity type, for which it returns an empty list, and throws
 * ArgumentOutOfRangeException for any other type.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Helpers.ExportEntities;
using PelveTix.Shared.Core.Models.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.AppServices;

public class ExportPropertyAppService
{
    private readonly ExportTemplateManager _exportTemplateManager;
    private readonly IServiceProvider _services;
    private readonly IStorage _storage;
    public ExportPropertyAppService(ExportTemplateManager exportTemplateManager, IServiceProvider services, IStorage storage)
    {
        _exportTemplateManager = exportTemplateManager;
        _services = services;
        _storage = storage;
    }
    public IEnumerable<GetExportPropertyModel> GetExportProperties(ExportEntityType entityType, string exportTemplateId, string tenantId)
    {
        // ToDictionary throws ArgumentException if the template holds two rows with the same
        // PropertyId.
        var exportTemplateProperties = _storage.ExportTemplateProperties.Where(x => x.ExportTemplateId == exportTemplateId).Select(x => x).ToDictionary(property => property.PropertyId, property => property.SortOrder);
        switch (entityType)
        {
            case default(ExportEntityType):
                break;
            default: throw new ArgumentOutOfRangeException(nameof(entityType), entityType, null);
        }
        return new List<GetExportPropertyModel>();
    }
}
