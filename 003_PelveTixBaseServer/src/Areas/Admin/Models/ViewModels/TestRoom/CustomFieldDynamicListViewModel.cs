/*
 * A list of custom field items, each with an id, an entity id and two enum-typed kinds.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom;

public class CustomFieldDynamicListViewModel
{
    /// <summary>
    /// Starts empty, so views can enumerate it without a null check.
    /// </summary>
    public ICollection<CustomFieldDynamicListItem> CustomFieldDynamicList { get; set; } = new List<CustomFieldDynamicListItem>();
}

public class CustomFieldDynamicListItem
{
    public string CustomFieldId { get; set; }
    public string CustomFieldEntityId { get; set; }

    public CustomFieldDataType DataType { get; set; }

    public CustomFieldType FieldType { get; set; }
}
