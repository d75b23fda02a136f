/*
 * Resolves the GraphQL fields for saved advanced filter templates and their conditions. It reads
 * arguments and the caller's auth context from the ResolveFieldContext and hands them to
 * AdvancedFilterAppService. Every call is scoped to the active tenant id, and the template add and
 * list calls also pass the user id. Service results are wrapped in already completed tasks, so all
 * work runs synchronously before the task is returned. In add, update and delete, a
 * CustomValidationException becomes error keys on the context, and null is returned in place of a
 * task.
 */
using GraphQL.Types;
using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Base.Core.Models.AdvancedFilter;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class AdvancedFilterHandler
    {
        /// <summary>
        /// The single service every resolver here delegates to; it is set once in the constructor.
        /// </summary>
        private readonly AdvancedFilterAppService _advancedFilterAppService;

        public AdvancedFilterHandler(AdvancedFilterAppService advancedFilterAppService)
        {
            _advancedFilterAppService = advancedFilterAppService;
        }

        /// <summary>
        /// The "input" argument defaults to null when absent and is passed to Add as it is,
        /// together with the user id and active tenant id.
        /// </summary>
        public Task<bool> AddAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                AddAdvancedFilterTemplateModel model =
                    context.GetArgument<AddAdvancedFilterTemplateModel>("input", null);

                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                string userId = context.ResolveAuthContext().UserId;

                return Task.FromResult(_advancedFilterAppService.Add(model, userId, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        public Task<bool> UpdateAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                UpdateAdvancedFilterTemplateModel model =
                    context.GetArgument<UpdateAdvancedFilterTemplateModel>("input", null);

                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                return Task.FromResult(_advancedFilterAppService.Update(model, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }


        public Task<IEnumerable<GetAdvancedFilterTemplateModel>> GetAdvancedFilterTemplatesAsync<T>(ResolveFieldContext<T> context)
        {
            // An absent "entity" argument falls back to the enum value 0. No exception is caught
            // in this method, so any failure propagates to the resolver's caller.
            LuceneEntityType entity = context.GetArgument<LuceneEntityType>("entity", 0);
            string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
            string userId = context.ResolveAuthContext().UserId;

            return Task.FromResult(_advancedFilterAppService.GetExportTemplates(entity, userId, currentTenantId));
        }


        public Task<IEnumerable<GetAdvancedFilterConditionModel>> GetConditionsAsync<T>(ResolveFieldContext<T> context)
        {
            LuceneEntityType entity = context.GetArgument<LuceneEntityType>("entity", 0);
            string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

            return Task.FromResult(_advancedFilterAppService.GetConditions(entity, currentTenantId));
        }

        public Task<bool> DeleteAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                // Only CustomValidationException is caught below; any other exception propagates.
                string id = context.GetArgument<string>("id");
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;
                return Task.FromResult(_advancedFilterAppService.Delete(id, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }
    }
}
