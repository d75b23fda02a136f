/*
 * Resolves GraphQL queries and mutations for custom fields by reading arguments and the active
 * tenant id from the ResolveFieldContext and delegating to CustomFieldAppService. Results are
 * wrapped in completed tasks, so the service calls run synchronously. Methods that read a tenant
 * catch CustomValidationException, copy its error keys onto the context and return null instead of
 * a task. Add and update also report the fixed "UnknownErrorOccured" key when the input argument
 * is missing, before the service is reached.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Models.CustomField;
using GraphQL.Types;
using System.Linq;

using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class CustomFieldHandler
    {
        /// <summary>
        /// Set once in the constructor and shared by every resolver in this handler.
        /// </summary>
        private readonly CustomFieldAppService _customFieldAppService;
        public CustomFieldHandler(CustomFieldAppService customFieldAppService)
        {
            _customFieldAppService = customFieldAppService;
        }

        public Task<GetCustomFieldModel> GetByIdAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                string id = context.GetArgument<string>("id");
                // The tenant comes from the auth context, not from the query arguments.
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                return Task.FromResult(_customFieldAppService.GetById(id, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }


        /// <summary>
        /// Reads nothing from the context, neither arguments nor tenant, and has no error handling,
        /// so any exception from the service propagates.
        /// </summary>
        public Task<IEnumerable<GetCustomFieldModel>> GetAllImplementedAsync<T>(ResolveFieldContext<T> context)
        {
            //Logic
            return Task.FromResult(_customFieldAppService.GetAllImplemented());
        }

        public Task<IEnumerable<GetCustomFieldModel>> GetAllAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                int skip = context.GetArgument("skip", 0);
                // These are the paging defaults. For example, a query with none of these arguments
                // passes skip 0, take 2000 and Ascending, with customFieldEntityId null.
                int take = context.GetArgument("take", 2000);
                SortType sort = context.GetArgument("sort", SortType.Ascending);
                string customFieldEntityId = context.GetArgument<string>("customFieldEntityId");
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                IEnumerable<GetCustomFieldModel> model =
                    _customFieldAppService.GetAll(skip, take, sort, customFieldEntityId, currentTenantId);
                return Task.FromResult(model.AsEnumerable());
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        public Task<GetCustomFieldModel> AddAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                var model = context.GetArgument<AddCustomFieldModel>("input", null);
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                if (model == null)
                {
                    context.SetErrors(new List<string>() { "UnknownErrorOccured" });
                    return null;
                }

                GetCustomFieldModel createdCustomFieldModel = _customFieldAppService.Add(model, currentTenantId);
                return Task.FromResult(createdCustomFieldModel);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// Mirrors AddAsync with the same null-input guard and error key, but calls Update and
        /// returns the service's updated model.
        /// </summary>
        public Task<GetCustomFieldModel> UpdateAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                var model = context.GetArgument<UpdateCustomFieldModel>("input", null);
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                if (model == null)
                {
                    context.SetErrors(new List<string>() { "UnknownErrorOccured" });
                    return null;
                }

                GetCustomFieldModel updatedCustomFieldModel = _customFieldAppService.Update(model, currentTenantId);
                return Task.FromResult(updatedCustomFieldModel);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// The bool from the service is returned as it is; the handler adds no meaning to true or
        /// false.
        /// </summary>
        public Task<bool> DeleteAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                string id = context.GetArgument<string>("id");
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                bool deleteCustomField = _customFieldAppService.Delete(id, currentTenantId);

                return Task.FromResult(deleteCustomField);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }
    }
}
