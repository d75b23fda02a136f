using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PelveTix.Base.Core.Services.Journal
{
    /// <summary>
    /// Contract for paged journals of entries kept per entity, scoped by tenant and user.
    /// </summary>
    public interface IJournalService
    {
        /// <summary>
        /// Gets the journal for the given source.
        /// </summary>
        /// <returns>The journal with the most recent JournalEntries.</returns>
        Task<JournalModel> GetJournalAsync(string entityId, string type, int pageSize, DateTime? lastLoadedUtc, string tenantId, string userId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Loads more journal entries for a specific journal and date
        /// </summary>
        /// <returns>A collection of JournalEntries that came before the specified date</returns>
        Task<List<JournalEntryModel>> LoadMoreJournalEntriesAsync(string journalId, int pageSize, DateTime? lastLoadedUtc, string tenantId, string userId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Appends a new journal entry
        /// </summary>
        /// <param name="markdownContent">Content of the journal in markdown</param>
        /// <returns>The new journal entry</returns>
        Task<JournalEntryModel> AddJournalEntryAsync(string journalId, string markdownContent, string tenantId, string userId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edits an existing journal entry
        /// </summary>
        Task<JournalEntryModel> EditJournalEntryAsync(string journalEntryId, string markdownContent, string tenantId, string userId, CancellationToken cancellationToken = default);


        /// <summary>
        /// Deletes a JournalEntry
        /// </summary>
        Task<bool> DeleteJournalEntryAsync(string journalEntryId, string tenantId, string userId, CancellationToken cancellationToken = default);
    }
}
