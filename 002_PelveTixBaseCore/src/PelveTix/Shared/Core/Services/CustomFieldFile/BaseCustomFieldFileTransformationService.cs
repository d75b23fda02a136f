/*
 * Tells the custom field file system which file transformation the Base module uses for each of
 * four custom field entities. It pairs the general, test value, test category and test custom
 * field entity ids with the transformation names BaseGeneral, BaseTestValueFiles,
 * BaseTestCategoryFiles and BaseCustomFieldFiles. The module name is "Base" and the sort order is
 * 1.
 */
using System.Reflection;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.CustomFieldFileTransformation;

namespace PelveTix.Shared.Core.Services.CustomFieldFile;

public class BaseCustomFieldFileTransformationService : ICustomFieldFileTransformationService
{
    public string GetModuleName()
    {
        return "Base";
    }

    public string GetName()
    {
        // DeclaringType is the class that declares this method, so a subclass that does not
        // override it still reports "BaseCustomFieldFileTransformationService".
        return MethodBase.GetCurrentMethod().DeclaringType.Name;
    }

    public double GetSortOrder()
    {
        return 1;
    }

    public IEnumerable<CustomFieldEntityFileTransformationItem> GetCustomFieldDefinitionFileTransformations()
    {
        // A new list is built on each call, so a caller that changes the result does not affect
        // later calls.
        return new List<CustomFieldEntityFileTransformationItem>
        {
            new()
            {
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityGeneralDefinition
                    .CustomFieldEntityDefinitionId,
                FileTransformationName = "BaseGeneral"
            },
            new()
            {
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition
                    .CustomFieldEntityDefinitionId,
                FileTransformationName = "BaseTestValueFiles"
            },
            new()
            {
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestCategoryDefinition
                    .CustomFieldEntityDefinitionId,
                FileTransformationName = "BaseTestCategoryFiles"
            },
            new()
            {
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestCustomFieldDefinition
                    .CustomFieldEntityDefinitionId,
                FileTransformationName = "BaseCustomFieldFiles"
            }
        };
    }
}
