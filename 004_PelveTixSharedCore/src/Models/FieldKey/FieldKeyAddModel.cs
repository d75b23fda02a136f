/*
 * Adds nothing to FieldKeyBaseModel; add requests simply get their own type.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FieldKey;

public class FieldKeyAddModel : FieldKeyBaseModel
{
    public FieldKeyAddModel()
    {
    }
}
