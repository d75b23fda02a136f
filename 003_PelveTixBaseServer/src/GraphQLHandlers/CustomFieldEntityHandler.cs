/*
 * Exposes custom field entities to GraphQL by passing the "id" argument, or nothing, to
 * CustomFieldEntityAppService and wrapping the result in a completed task. Unlike the sibling
 * handlers, it reads no tenant id and catches no exceptions.
 */
using GraphQL.Types;
using System.Threading.Tasks;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Models.CustomField;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Base.Server.GraphQLHandlers
{
    public class CustomFieldEntityHandler
    {
        private readonly CustomFieldEntityAppService _customFieldEntityAppService;

        public CustomFieldEntityHandler(CustomFieldEntityAppService customFieldEntityAppService)
        {
            _customFieldEntityAppService = customFieldEntityAppService;
        }

        public Task<GetCustomFieldEntityModel> GetByIdAsync<T>(ResolveFieldContext<T> context)
        {
            //Context
            string id = context.GetArgument<string>("id");

            //Logic
            return Task.FromResult(_customFieldEntityAppService.GetById(id));
        }

        /// <summary>
        /// Takes no arguments from the context; AsEnumerable returns the same sequence, only typed
        /// as IEnumerable.
        /// </summary>
        public Task<IEnumerable<GetCustomFieldEntityModel>> GetAllAsync<T>(ResolveFieldContext<T> context)
        {
            IEnumerable<GetCustomFieldEntityModel> model = _customFieldEntityAppService.GetAll();
            return Task.FromResult(model.AsEnumerable());
        }
    }
}
