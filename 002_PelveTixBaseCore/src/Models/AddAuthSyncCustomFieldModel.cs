/*
 * Carries a custom field id and its description, with no logic.
 */
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Models;

public class AddAuthSyncCustomFieldModel
{
  public string CustomFieldId { get; set; }
  public string Description { get; set; }
}
