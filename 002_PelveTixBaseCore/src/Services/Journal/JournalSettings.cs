/*
 * Journal settings that add an entity id, a type and a heading defaulting to "Journal" to the
 * shared embedded-user model.
 */
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Core.Services.Journal
{
    public class JournalSettings : AuthSharedEmbeddedUserModel
    {
        public string EntityId { get; set; }
        public string Type { get; set; }
        public string Heading { get; set; } = "Journal";
    }
}
