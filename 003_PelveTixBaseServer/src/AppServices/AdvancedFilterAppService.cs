/*
 * Serves advanced filter templates and filter conditions for one tenant. Adding, updating and
 * deleting templates go straight to the template service. The template list is queried from
 * storage here and projected into read models together with their terms. Conditions come from
 * whichever injected data service handles the requested entity type, so each entity type needs its
 * own registered data service.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Core.Models.AdvancedFilter;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Shared.Core.Helpers.Search;

namespace PelveTix.Base.Server.AppServices
{
    public class AdvancedFilterAppService
    {
        private readonly AdvancedFilterTemplateService _advancedFilterService;
        private readonly IStorage _storage;
        /// <summary>
        /// Searched in registration order by GetConditions; the first service whose EntityType
        /// equals the requested type supplies the conditions.
        /// </summary>
        private readonly IEnumerable<IAdvancedFilterDataService> _advancedFilterDataServices;

        public AdvancedFilterAppService(
            AdvancedFilterTemplateService advancedFilterService, 
            IStorage storage, 
            IEnumerable<IAdvancedFilterDataService> advancedFilterDataServices)
        {
            _advancedFilterService = advancedFilterService;
            _storage = storage;
            _advancedFilterDataServices = advancedFilterDataServices;
        }

        public bool Add(AddAdvancedFilterTemplateModel data, string userId, string tenantId)
        {
            var added = _advancedFilterService.Add(data, userId, tenantId);
            return added;
        }

        public bool Update(UpdateAdvancedFilterTemplateModel data, string tenantId)
        {
            var updated = _advancedFilterService.Update(data, tenantId);
            return updated;
        }

        public IEnumerable<GetAdvancedFilterTemplateModel> GetExportTemplates(LuceneEntityType entityType, string userId, string tenantId)
        {
            // A template is visible when it belongs to the tenant, matches the entity type and has
            // no DeletedUtc. A null or empty UserId marks it as shared with every user of the
            // tenant; otherwise it must be the caller's own. The entity types are compared by
            // their numeric values, so both enums must keep the same numbering.
            var list = _storage.AdvancedFilterTemplates
                .Where(template => (template.UserId == null || template.UserId == "" || template.UserId == userId) && template.TenantId == tenantId && (int)template.Entity == (int)entityType && template.DeletedUtc == null)
                .Select(template => new GetAdvancedFilterTemplateModel()
                {
                    AdvancedFilterTemplateId = template.AdvancedFilterTemplateId,
                    Name = template.Name,
                    Filter = template.AdvancedFilterTerms.Select(x => new GetAdvancedFilterTermModel() { Has = x.Has, Term = x.Term, Entity = x.Entity }).ToList()
                })
                .OrderBy(x => x.Name)
                .AsEnumerable();

            // AsEnumerable does not run the query. It runs when the caller enumerates the result,
            // and again on each enumeration.
            return list;
        }

        public bool Delete(string advancedFilterTemplateId, string tenantId)
        {
            return _advancedFilterService.Delete(advancedFilterTemplateId, tenantId);
        }

        public IEnumerable<GetAdvancedFilterConditionModel> GetConditions(LuceneEntityType entityType, string tenantId)
        {
            foreach (var advancedFilterDataService in _advancedFilterDataServices)
            {
                if (advancedFilterDataService.EntityType == entityType)
                {
                    var conditions = advancedFilterDataService.GetAdvancedFilterConditions(tenantId)
                        .Select(x => new GetAdvancedFilterConditionModel { FriendlyName = x.FriendlyName, Description = x.Description, ConditionKey = x.ConditionKey, Entity = x.Entity })
                        .ToList();

                    return conditions;
                }
            }

            // When no data service matches, an empty list is returned, never null.
            return new List<GetAdvancedFilterConditionModel>();
        }
    }
}
