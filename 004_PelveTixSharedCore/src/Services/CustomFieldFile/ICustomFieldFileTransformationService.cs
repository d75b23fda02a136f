using System.Collections.Generic;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models.CustomFieldFileTransformation;

namespace PelveTix.Shared.Core.Services.CustomFieldFile
{
    /// <summary>
    /// Declares which file transformation (by name) each custom field entity of a module uses.
    /// Of several services naming the same entity, the one highest in sort order wins.
    /// </summary>
    public interface ICustomFieldFileTransformationService : IConfigSortable
    {
        IEnumerable<CustomFieldEntityFileTransformationItem> GetCustomFieldDefinitionFileTransformations();
    }
}
