/*
 * Extends the inherited embedded-user model with an optional heading, entity id and type, each of
 * which may be null.
 */
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    public class JournalEmbedModel : AuthSharedEmbeddedUserModel
    {
        public string? Heading { get; set; }
        public string? EntityId { get; set; }
        public string? Type { get; set; }
    }
}
