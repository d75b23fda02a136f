/*
 * Resolves GraphQL fields for export templates. It builds export data either from a saved template
 * id or from an ad hoc list of property ids, and it adds, updates, lists and deletes templates.
 * Each method reads its arguments plus the active tenant id, and where needed the user id, from
 * the ResolveFieldContext. It then calls ExportTemplateAppService and wraps the result in an
 * already completed task. All methods except the template listing catch CustomValidationException,
 * put its error keys on the context and return null.
 */
using GraphQL.Types;
using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Export;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class ExportTemplateHandler
    {
        /// <summary>
        /// Set in the constructor and used by every resolver.
        /// </summary>
        private readonly ExportTemplateAppService _exportTemplateAppService;

        public ExportTemplateHandler(ExportTemplateAppService exportTemplateAppService)
        {
            _exportTemplateAppService = exportTemplateAppService;
        }

        /// <summary>
        /// Declared as object, so the completed Task is returned as a plain object. The data comes
        /// from the id overload of GetExportTemplateData.
        /// </summary>
        public object GetExportTemplateDataWithIdAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                string id = context.GetArgument<string>("id");
                // When "entityIds" is absent, an empty list is passed instead.
                List<string> entityIds = context.GetArgument("entityIds", new List<string>());
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
                string userId = context.ResolveAuthContext().UserId;

                return Task.FromResult(_exportTemplateAppService.GetExportTemplateData(id, entityIds, userId, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        public Task<GetExportTemplateDataModel> GetExportTemplateDataAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                ExportEntityType entity = context.GetArgument<ExportEntityType>("entity", 0);
                // Property ids default to null when absent, while entity ids default to an empty
                // list; both go to the entity-type overload of GetExportTemplateData.
                List<string> propertyIds = context.GetArgument<List<string>>("propertyIds", null);
                List<string> entityIds = context.GetArgument("entityIds", new List<string>());
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
                string userId = context.ResolveAuthContext().UserId;
                
                return Task.FromResult(_exportTemplateAppService.GetExportTemplateData(entity, propertyIds, entityIds, userId, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// The "input" model, null when absent, goes straight to Add with the user id and tenant
        /// id; the service's bool is returned.
        /// </summary>
        public Task<bool> AddAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                AddExportTemplateModel model =
                    context.GetArgument<AddExportTemplateModel>("input", null);

                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                string userId = context.ResolveAuthContext().UserId;

                return Task.FromResult(_exportTemplateAppService.Add(model, userId, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// Unlike AddAsync, Update receives only the tenant id, not the user id.
        /// </summary>
        public Task<bool> UpdateAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                UpdateExportTemplateModel model =
                    context.GetArgument<UpdateExportTemplateModel>("input", null);

                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                return Task.FromResult(_exportTemplateAppService.Update(model, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// There is no try block here, so any exception from reading arguments or from the service
        /// propagates. An absent "entity" falls back to the enum value 0.
        /// </summary>
        public Task<IEnumerable<GetExportTemplateModel>> GetExportTemplatesAsync<T>(ResolveFieldContext<T> context)
        {
            ExportEntityType entity = context.GetArgument<ExportEntityType>("entity", 0);
            string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
            string userId = context.ResolveAuthContext().UserId;

            return Task.FromResult(_exportTemplateAppService.GetExportTemplates(entity, userId, currentTenantId));
        }

        public Task<bool> DeleteAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                string id = context.GetArgument<string>("id");
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
                return Task.FromResult(_exportTemplateAppService.Delete(id, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }

        }
    }
}
