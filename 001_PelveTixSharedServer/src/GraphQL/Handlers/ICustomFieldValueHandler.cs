/*
 * Declares one asynchronous lookup that takes a GraphQL resolve context and two entity id strings,
 * and yields a sequence of GetCustomFieldWithValueModel results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GraphQL.Types;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;

namespace PelveTix.Shared.Server.GraphQL.Handlers
{
    public interface ICustomFieldValueHandler
    {
        Task<IEnumerable<GetCustomFieldWithValueModel>> GetCustomFieldsWithValueAsync<T>(ResolveFieldContext<T> context, string entityId, string customFieldEntityId);
    }
}
