/*
 * Resolves GraphQL reads and writes of custom field values through CustomFieldValueAppService. It
 * also implements ICustomFieldValueHandler, whose GetCustomFieldsWithValueAsync takes the entity
 * ids as method parameters rather than as query arguments. Every method takes the active tenant id
 * from the auth context of the ResolveFieldContext and wraps the service result in a completed
 * task. Reads by id or page, add, update and delete turn a CustomValidationException into error
 * keys on the context and return null. Add and update also set "UnknownErrorOccured" when the
 * "input" argument is missing.
 */
using GraphQL.Types;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.GraphQL.Handlers;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class CustomFieldValueHandler : ICustomFieldValueHandler
    {
        /// <summary>
        /// Set once in the constructor; every method delegates to it.
        /// </summary>
        private readonly CustomFieldValueAppService _customFieldValueAppService;
        public CustomFieldValueHandler(CustomFieldValueAppService customFieldValueAppService)
        {
            _customFieldValueAppService = customFieldValueAppService;
        }
        /// <summary>
        /// The entity and custom field entity ids arrive as parameters from the caller, not from
        /// the context arguments; only the tenant is read from the context. No exception is caught
        /// here.
        /// </summary>
        public Task<IEnumerable<GetCustomFieldWithValueModel>> GetCustomFieldsWithValueAsync<T>(ResolveFieldContext<T> context, string entityId, string customFieldEntityId)
        {
            //Context
            string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

            //Logic
            IEnumerable<GetCustomFieldWithValueModel> model = _customFieldValueAppService.GetCustomFieldsWithValue(entityId, customFieldEntityId, currentTenantId);
            // AsEnumerable hands back the same sequence, only typed as IEnumerable.
            return Task.FromResult(model.AsEnumerable());
        }

        /// <summary>
        /// Only CustomValidationException is caught; other exceptions propagate.
        /// </summary>
        public Task<GetCustomFieldValueModel> GetByIdAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                string id = context.GetArgument<string>("id");
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                return Task.FromResult(_customFieldValueAppService.GetById(id, currentTenantId));
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }
          
        public Task<IEnumerable<GetCustomFieldValueModel>> GetAllAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                int skip = context.GetArgument("skip", 0);
                // When the arguments are absent, the defaults are skip 0, take 2000 and Ascending.
                // Unlike CustomFieldHandler.GetAllAsync, there is no entity filter argument.
                int take = context.GetArgument("take", 2000);
                SortType sort = context.GetArgument("sort", SortType.Ascending);
                string currentTenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                IEnumerable<GetCustomFieldValueModel> model = _customFieldValueAppService.GetAll(skip, take, sort, currentTenantId);
                return Task.FromResult(model.AsEnumerable());
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        public Task<GetCustomFieldValueModel> AddAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                var model = context.GetArgument<AddCustomFieldValueModel>("input", null);
                // Named tenantId here, but it holds the same active tenant id as elsewhere.
                string tenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                if (model == null)
                {
                    context.SetErrors(new List<string>() { "UnknownErrorOccured" });
                    return null;
                }

                GetCustomFieldValueModel createdCustomFieldValueModel = _customFieldValueAppService.Add(model, tenantId);
                return Task.FromResult(createdCustomFieldValueModel);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// Same flow as AddAsync with an UpdateCustomFieldValueModel, returning the updated model
        /// from the service.
        /// </summary>
        public Task<GetCustomFieldValueModel> UpdateAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                var model = context.GetArgument<UpdateCustomFieldValueModel>("input", null);
                string tenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                if (model == null)
                {
                    context.SetErrors(new List<string>() { "UnknownErrorOccured" });
                    return null;
                }

                GetCustomFieldValueModel updatedCustomFieldValueModel = _customFieldValueAppService.Update(model, tenantId);
                return Task.FromResult(updatedCustomFieldValueModel);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }

        /// <summary>
        /// Returns the service's bool unchanged; a CustomValidationException from Delete leaves the
        /// method with null instead of a task.
        /// </summary>
        public Task<bool> DeleteAsync<T>(ResolveFieldContext<T> context)
        {
            try
            {
                //Context
                string id = context.GetArgument<string>("id");
                string tenantId = context.ResolveAuthContext().ActiveTenantId;

                //Logic
                bool deleteCustomFieldValue = _customFieldValueAppService.Delete(id, tenantId);

                return Task.FromResult(deleteCustomFieldValue);
            }
            catch (CustomValidationException exception)
            {
                context.SetErrors(exception.ErrorKeys);
                return null;
            }
        }
    }
}
