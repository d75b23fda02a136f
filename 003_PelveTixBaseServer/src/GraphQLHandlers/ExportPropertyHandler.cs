/*
 * Resolves the GraphQL field that lists export properties, passing the entity type, the
 * "exportTemplateId" argument and the active tenant id to ExportPropertyAppService and wrapping
 * the result in a completed task. A CustomValidationException becomes error keys on the context,
 * and null is returned instead of a task.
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
    public class ExportPropertyHandler
    {
        private readonly ExportPropertyAppService _exportPropertyAppService;

        public ExportPropertyHandler(ExportPropertyAppService exportPropertyAppService)
        {
            _exportPropertyAppService = exportPropertyAppService;
        }


        public Task<IEnumerable<GetExportPropertyModel>> GetExportPropertiesAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                string exportTemplateId = context.GetArgument<string>("exportTemplateId");
                // An absent "entity" argument falls back to the enum value 0; the template id is
                // null when absent.
                ExportEntityType entity = context.GetArgument<ExportEntityType>("entity", 0);
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
                return Task.FromResult(_exportPropertyAppService.GetExportProperties(entity, exportTemplateId, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

    }
}
