/*
 * Same fields as FieldKeyBaseModel, as a separate type for updates.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FieldKey;

public class FieldKeyUpdateModel : FieldKeyBaseModel
{
    public FieldKeyUpdateModel()
    {
    }
}
