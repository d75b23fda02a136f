/*
 * Supplies the custom field settings that a class declares.
 */
using System.Collections.Generic;
namespace PelveTix.Shared.Core.Definitions
{
    public interface ISharedCustomFieldBaseClass
    {
        IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings();
    }
}
