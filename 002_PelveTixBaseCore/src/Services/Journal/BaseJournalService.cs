/*
 * Holds the data shapes for a journal view. A JournalModel carries a heading, its id, the embedded
 * user fields it inherits and its entries. Each entry holds markdown content, the ids and display
 * names of its creator and last modifier, two timestamps and an edit flag.
 */
using System;
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Base.Core.Services.Journal
{
    public class JournalEntryModel
    {
        public string JournalEntryId { get; set; }
        public string JournalId { get; set; }
        public string MarkdownContent { get; set; }
        public string CreatedByPersonId { get; set; }
        public string CreatedByPersonDisplayName { get; set; }
        public string LatestModifiedByPersonId { get; set; }
        public string LatestModifiedByPersonDisplayName { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }

        /// <summary>
        /// Indicates if the signed in user can edit or delete this item
        /// </summary>
        public bool CanEdit { get; set; }
    }

    public class JournalModel : AuthSharedEmbeddedUserModel
    {
        public string Heading { get; set; }
        public string JournalId { get; set; }

        /// <summary>
        /// The list has no initializer, so it is null until a caller assigns it.
        /// </summary>
        public IList<JournalEntryModel> JournalEntries { get; set; }
    }
}
