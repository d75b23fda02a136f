using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels
{
    /// <summary>
    /// Choices for a new custom field: the implemented field definitions and the entity types a
    /// field can belong to.
    /// </summary>
    public class AddCustomFieldViewModel
    {
        public List<AuthCustomFieldModel> CustomFields { get; set; } = new List<AuthCustomFieldModel>();
        public List<GetCustomFieldEntityModel> CustomFieldEntities { get; set; } = new List<GetCustomFieldEntityModel>();
    }
}
