/*
 * Reads export templates from storage and turns each matching row that has no DeletedUtc into an
 * ExportTemplateModel. Only the name, id, entity id, user id and description are copied; the
 * stored property JSON is not. One query lists the templates for an entity, tenant and user, and
 * the other fetches a single template by its id.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Services.ExportTemplate;

namespace PelveTix.Base.Core.Services.ExportTemplate
{
    public class ExportTemplateHelper : IExportTemplateHelper
    {
        private readonly IStorage _baseStorage;

        public ExportTemplateHelper(IStorage storage)
        {
            _baseStorage = storage;
        }

        /// <summary>
        /// userId is compared by equality. Leaving it null matches only rows whose UserId is null,
        /// which are the shared templates. Passing a user id returns only that user's personal
        /// templates, not the shared ones.
        /// </summary>
        public List<ExportTemplateModel> GetExportTemplateByServiceTemplateId(
            string exportTemplateServiceId, string tenantId, string userId = null)
        {
            var templates = _baseStorage.ExportTemplates
                .Where(x => x.EntityId == exportTemplateServiceId && x.UserId == userId && x.TenantId == tenantId && x.DeletedUtc == null)
                .Select(x => new ExportTemplateModel
                {
                    Name = x.Name,
                    ExportTemplateId = x.ExportTemplateId,
                    EntityId = x.EntityId,
                    UserId = x.UserId,
                    Description = x.Description
                })
                .ToList();
            return templates;
        }

        /// <summary>
        /// Matches on the template id alone, with no tenant or user condition. Yields null when no
        /// row matches or when every match has DeletedUtc set.
        /// </summary>
        public ExportTemplateModel GetExportTemplateById(string exportTemplateId)
        {
            var template = _baseStorage.ExportTemplates
                .Where(x => x.ExportTemplateId == exportTemplateId && x.DeletedUtc == null)
                .Select(x => new ExportTemplateModel
                {
                    Name = x.Name,
                    ExportTemplateId = x.ExportTemplateId,
                    EntityId = x.EntityId,
                    UserId = x.UserId,
                    Description = x.Description
                })
                .FirstOrDefault();
            return template;
        }
    }
}
