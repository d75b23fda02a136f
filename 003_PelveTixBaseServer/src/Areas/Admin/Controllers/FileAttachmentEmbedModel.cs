/*
 * Adds two string identifiers and two enum selectors, as plain settable properties with no checks,
 * to the inherited embedded-user model.
 */
using PelveTix.Shared.Core;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

public class FileAttachmentEmbedModel : AuthSharedEmbeddedUserModel
{
    /// <summary>
    /// Neither string is initialized, so both stay null until set.
    /// </summary>
    public string EntityId { get; set; }
    public string CustomFieldEntityId { get; set; }
    public FileAttachmentListTypeEnum ListType { get; set; }
    public FileAttachmentGroupTypeEnum GroupType { get; set; }
}
