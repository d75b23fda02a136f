/*
 * Reads and writes per-entity journals of markdown entries through IStorage, scoped by tenant.
 * Each call is tied to the person that a user id resolves to through IPersonUserService.
 * GetJournalAsync finds or creates the journal for an entity and type and returns its first page,
 * and LoadMoreJournalEntriesAsync fetches later pages by journal id, using the oldest CreatedUtc
 * already shown as a cursor. Add, edit and delete each work on a single entry, and only the person
 * who created an entry may edit or delete it. Deletion sets DeletedUtc rather than removing the
 * row, and every read here leaves such entries out.
 */
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.Journal;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.Journal
{
    public class JournalService : IJournalService
    {
        private readonly IStorage _storage;
        private readonly IPersonUserService _personUserService;

        /// <summary>
        /// Fallback display name, used when the creator's name comes back null; in single-entry
        /// results it also covers the last modifier.
        /// </summary>
        private const string UnknownPerson = "Unknown";

        public JournalService(IStorage storage, IPersonUserService personUserService)
        {
            _storage = storage;
            _personUserService = personUserService;
        }

        /// <summary>
        /// Returns the journal keyed by tenant, entity id and type. On the first request it creates
        /// and saves an empty one, so the caller always gets a JournalId to page and add entries
        /// against. It throws when userId has no person in the tenant, and it does so before
        /// anything is created.
        /// </summary>
        public async Task<JournalModel> GetJournalAsync(string entityId, string type, int pageSize, DateTime? lastLoadedUtc, string tenantId, string userId, CancellationToken cancellationToken = default)
        {
            var personUser = await _personUserService.GetByUserIdAsync(userId, tenantId, cancellationToken);
            if (personUser == null)
            {
                throw new Exception($"Person with userId: {userId} not found with tenantId: {tenantId}");
            }

            var journal = await _storage.Journals
                .Include(j => j.JournalEntries)
                .FirstOrDefaultAsync(j => j.TenantId == tenantId && j.EntityId == entityId && j.Type == type, cancellationToken);

            if (journal == null)
            {
                journal = new Data.Entities.Journal.Journal(tenantId)
                {
                    JournalId = Guid.NewGuid().ToString(),
                    EntityId = entityId,
                    Type = type,
                    JournalEntries = new List<JournalEntry>()
                };

                // Saved at once so the new journal exists in storage; AddJournalEntryAsync looks
                // journals up by id and tenant and would otherwise throw "Journal not found".
                _storage.Add(journal);
                await _storage.SaveChangesAsync(cancellationToken);
            }

            // Entries with DeletedUtc set are excluded from every page.
            var entriesQuery = _storage.JournalEntries.AsQueryable().Where(e => 
                e.JournalId == journal.JournalId && e.DeletedUtc == null);

            // Keyset paging: without a cursor the newest entries come back; with one, only entries
            // created strictly before it. For example, with pageSize 3 and entries at 10:00,
            // 09:00, 08:00 and 07:00, the first call returns 10:00, 09:00 and 08:00, and passing
            // 08:00 as lastLoadedUtc then returns only 07:00.
            if (lastLoadedUtc.HasValue)
            {
                entriesQuery = entriesQuery.Where(e => e.CreatedUtc < lastLoadedUtc.Value);
            }

            // The projection runs inside the query, so the creator's and last modifier's display
            // names are read through the navigation properties. The null check below covers a
            // creator name that comes back null.
            var journalEntries = await entriesQuery
                .OrderByDescending(e => e.CreatedUtc)
                .Take(pageSize)
                .Select(e => new JournalEntryModel
                {
                    JournalId = e.JournalId,
                    JournalEntryId = e.JournalEntryId,
                    MarkdownContent = e.MarkdownContent,
                    CreatedUtc = e.CreatedUtc,
                    ModifiedUtc = e.ModifiedUtc,
                    CreatedByPersonId = e.CreatedByBasePersonId,
                    CreatedByPersonDisplayName = e.CreatedByBasePerson!.DisplayName,
                    LatestModifiedByPersonId = e.LatestModifiedByBasePersonId,
                    LatestModifiedByPersonDisplayName = e.LatestModifiedByBasePerson!.DisplayName
                })
                .ToListAsync(cancellationToken);

            // CanEdit is set here, after the query, by comparing each entry's creator with the
            // requesting person. This matches the ownership check that EditJournalEntryAsync and
            // DeleteJournalEntryAsync apply.
            foreach (var entry in journalEntries)
            {
                if (entry.CreatedByPersonId == personUser.PersonId)
                {
                    entry.CanEdit = true;
                }

                if (entry.CreatedByPersonDisplayName == null)
                {
                    entry.CreatedByPersonDisplayName = UnknownPerson;
                }
            }

            return new JournalModel
            {
                JournalId = journal.JournalId,
                Heading = $"Journal",
                JournalEntries = journalEntries,
                UserId = userId,
                TenantId = tenantId
            };
        }

        /// <summary>
        /// Fetches the next page of an existing journal by id. Unlike GetJournalAsync it never
        /// creates a journal, and it throws when the id is unknown or belongs to another tenant.
        /// Filtering, ordering, cursor and CanEdit follow the same rules, so a client pages on by
        /// passing the CreatedUtc of the last entry it received.
        /// </summary>
        public async Task<List<JournalEntryModel>> LoadMoreJournalEntriesAsync(string journalId, int pageSize, DateTime? lastLoadedUtc, string tenantId, string userId, CancellationToken cancellationToken = default)
        {
            var personUser = await _personUserService.GetByUserIdAsync(userId, tenantId, cancellationToken);
            if (personUser == null)
            {
                throw new Exception($"Person with userId: {userId} not found with tenantId: {tenantId}");
            }

            var journal = await _storage.Journals
                .FirstOrDefaultAsync(j => j.JournalId == journalId && j.TenantId == tenantId, cancellationToken);

            if (journal == null)
            {
                throw new Exception("Journal not found");
            }

            var entriesQuery = _storage.JournalEntries.AsQueryable().Where(e => 
                e.JournalId == journal.JournalId && e.DeletedUtc == null);

            if (lastLoadedUtc.HasValue)
            {
                entriesQuery = entriesQuery.Where(e => e.CreatedUtc < lastLoadedUtc.Value);
            }

            var journalEntries = await entriesQuery
                .OrderByDescending(e => e.CreatedUtc)
                .Take(pageSize)
                .Select(e => new JournalEntryModel
                {
                    JournalId = e.JournalId,
                    JournalEntryId = e.JournalEntryId,
                    MarkdownContent = e.MarkdownContent,
                    CreatedUtc = e.CreatedUtc,
                    ModifiedUtc = e.ModifiedUtc,
                    CreatedByPersonId = e.CreatedByBasePersonId,
                    CreatedByPersonDisplayName = e.CreatedByBasePerson!.DisplayName,
                    LatestModifiedByPersonId = e.LatestModifiedByBasePersonId,
                    LatestModifiedByPersonDisplayName = e.LatestModifiedByBasePerson!.DisplayName
                })
                .ToListAsync(cancellationToken);

            foreach (var entry in journalEntries)
            {
                if (personUser.PersonId == entry.CreatedByPersonId)
                {
                    entry.CanEdit = true;
                }

                if (entry.CreatedByPersonDisplayName == null)
                {
                    entry.CreatedByPersonDisplayName = UnknownPerson;
                }
            }

            return journalEntries;
        }

        /// <summary>
        /// Appends an entry by the person resolved from userId to a journal of the same tenant. It
        /// throws if the journal or the person is missing, checking the journal first, and nothing
        /// is written in either case.
        /// </summary>
        public async Task<JournalEntryModel> AddJournalEntryAsync(
            string journalId,
            string markdownContent,
            string tenantId,
            string userId,
            CancellationToken cancellationToken = default)
        {
            var journal = await _storage.Journals.FirstOrDefaultAsync(j => j.JournalId == journalId && j.TenantId == tenantId, cancellationToken);
            if (journal == null)
            {
                throw new Exception("Journal not found");
            }

            // One timestamp feeds both CreatedUtc and ModifiedUtc, so a new entry starts with the
            // two equal.
            var now = DateTime.UtcNow;

            var personUser = await _personUserService.GetByUserIdAsync(userId, tenantId, cancellationToken);
            if (personUser == null)
            {
                throw new Exception($"Person with userId: {userId} not found with tenantId: {tenantId}");
            }

            var entry = new JournalEntry(tenantId)
            {
                JournalEntryId = Guid.NewGuid().ToString(),
                JournalId = journalId,
                MarkdownContent = markdownContent,
                CreatedByBasePersonId = personUser.PersonId,
                LatestModifiedByBasePersonId = personUser.PersonId,
                CreatedUtc = now,
                ModifiedUtc = now
            };

            _storage.Add(entry);
            await _storage.SaveChangesAsync(cancellationToken);

            // Re-read after saving with both person navigations included, so the result carries
            // display names that the newly built entity did not have.
            var journalEntryDb = await _storage.JournalEntries.Include(x => x.CreatedByBasePerson).Include(x => x.LatestModifiedByBasePerson).FirstAsync(j => j.JournalEntryId == entry.JournalEntryId, cancellationToken);

            // Always true here, because the entry was just created with this person as its
            // creator.
            var canEdit = entry.CreatedByBasePersonId == personUser.PersonId;

            return new JournalEntryModel
            {
                JournalId = journalEntryDb.JournalId,
                JournalEntryId = journalEntryDb.JournalEntryId,
                MarkdownContent = journalEntryDb.MarkdownContent,
                CreatedUtc = journalEntryDb.CreatedUtc,
                ModifiedUtc = journalEntryDb.ModifiedUtc,
                CreatedByPersonId = journalEntryDb.CreatedByBasePersonId,
                CreatedByPersonDisplayName = journalEntryDb.CreatedByBasePerson?.DisplayName ?? UnknownPerson,
                LatestModifiedByPersonId = journalEntryDb.LatestModifiedByBasePersonId,
                LatestModifiedByPersonDisplayName = journalEntryDb.LatestModifiedByBasePerson?.DisplayName ?? UnknownPerson,
                CanEdit = canEdit
            };
        }

        /// <summary>
        /// Replaces an entry's markdown and records the requesting person and the current UTC time
        /// as the latest modification. Only the creator may edit. A missing, deleted, other-tenant
        /// or foreign entry all raise the same exception, so callers cannot tell these cases apart.
        /// </summary>
        public async Task<JournalEntryModel> EditJournalEntryAsync(string journalEntryId, string markdownContent, string tenantId, string userId, CancellationToken cancellationToken = default)
        {
            var entry = await _storage.JournalEntries.FirstOrDefaultAsync(e => e.JournalEntryId == journalEntryId && e.DeletedUtc == null && e.TenantId == tenantId, cancellationToken);
            
            var personUser = await _personUserService.GetByUserIdAsync(userId, tenantId, cancellationToken);
            if (personUser == null)
            {
                throw new Exception($"Person with userId: {userId} not found with tenantId: {tenantId}");
            }

            if (entry == null || entry.CreatedByBasePersonId != personUser.PersonId)
            {
                throw new Exception("JournalEntry not found or editable");
            }
            
            entry.MarkdownContent = markdownContent;
            entry.ModifiedUtc = DateTime.UtcNow;
            entry.LatestModifiedByBasePersonId = personUser.PersonId;

            await _storage.SaveChangesAsync(cancellationToken);

            var userCanEdit = entry.CreatedByBasePersonId == personUser.PersonId;

            // Reloaded with both persons included to return their display names, with
            // UnknownPerson as fallback.
            var journalEntryDb = await _storage.JournalEntries.Include(x => x.CreatedByBasePerson).Include(x => x.LatestModifiedByBasePerson).FirstAsync(j => j.JournalEntryId == entry.JournalEntryId, cancellationToken);

            return new JournalEntryModel
            {
                JournalId = journalEntryDb.JournalId,
                JournalEntryId = journalEntryDb.JournalEntryId,
                MarkdownContent = journalEntryDb.MarkdownContent,
                CreatedUtc = journalEntryDb.CreatedUtc,
                ModifiedUtc = journalEntryDb.ModifiedUtc,
                CreatedByPersonId = journalEntryDb.CreatedByBasePersonId,
                CreatedByPersonDisplayName = journalEntryDb.CreatedByBasePerson?.DisplayName ?? UnknownPerson,
                LatestModifiedByPersonId = journalEntryDb.LatestModifiedByBasePersonId,
                LatestModifiedByPersonDisplayName = journalEntryDb.LatestModifiedByBasePerson?.DisplayName ?? UnknownPerson,
                CanEdit = userCanEdit
            };
        }

        /// <summary>
        /// Marks an entry deleted by stamping DeletedUtc, which hides it from every query in this
        /// service. It returns false instead of throwing when the entry is missing, already
        /// deleted, in another tenant or created by someone else, so a repeated delete returns
        /// false. An unknown user still throws.
        /// </summary>
        public async Task<bool> DeleteJournalEntryAsync(string journalEntryId, string tenantId, string userId, CancellationToken cancellationToken = default)
        {
            var entry = await _storage.JournalEntries.FirstOrDefaultAsync(e => e.JournalEntryId == journalEntryId && e.DeletedUtc == null && e.TenantId == tenantId, cancellationToken);
            var personUser = await _personUserService.GetByUserIdAsync(userId, tenantId, cancellationToken);
            if (personUser == null)
            {
                throw new Exception($"Person with userId: {userId} not found with tenantId: {tenantId}");
            }

            if (entry == null || entry.CreatedByBasePersonId != personUser.PersonId)
            {
                return false;
            }

            entry.DeletedUtc = DateTime.UtcNow;

            await _storage.SaveChangesAsync(cancellationToken);
            return true;
        }
    }
}
