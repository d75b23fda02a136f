/*
 * Keeps a queue of outgoing email records, with their attachments, in IStorage. Add and Edit
 * validate a model, write entities and call SaveChanges themselves only when no transaction
 * handler is passed. A mail counts as pending while it has no SentDateUtc or DeletedUtc and its
 * Tries are under a limit. UpdateRetryCount raises Tries and FlagQueuedEmailAsSent sets
 * SentDateUtc, which remove a mail from that set. The reset methods clear both so it is pending
 * again, and the delete methods only stamp DeletedUtc instead of removing rows.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Services.EmailQueue;

public class EmailQueueService : IEmailQueueService
{
    /// <summary>
    /// Default storage; Add and Edit pass it to BaseDbTransactionStorageFactory, and every other
    /// method reads and saves through it directly.
    /// </summary>
    private readonly IStorage _storage;
    private readonly IDateTimeProvider _dateTimeProvider;
    /// <summary>
    /// Makes the friendly and unique ids for new queue entries and attachments, both scoped by
    /// tenant id.
    /// </summary>
    private readonly BaseIdHelper _idHelper;

    public EmailQueueService(IStorage storage, IDateTimeProvider dateTimeProvider, BaseIdHelper idHelper)
    {
        _storage = storage;
        _dateTimeProvider = dateTimeProvider;
        _idHelper = idHelper;
    }

    /// <summary>
    /// Problems come back in response.Errors rather than as exceptions, and on success EntityId
    /// carries the queue id. The id is also written back into the model.
    /// </summary>
    public ServerResponse Add(EmailQueueModel model, IDbTransactionHandler? dbTransactionHandler = null)
    {
        ServerResponse response = new ServerResponse();

        // Checked first because the id helper below needs the tenant to build ids.
        if (string.IsNullOrEmpty(model.TenantId))
        {
            response.Errors.Add("TenantId is missing!");
            return response;
        }

        // New entities go into the storage the factory returns for this handler. SaveChanges below
        // runs only without a handler, so with one, committing is left to the caller.
        IStorage storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        // A caller-supplied id is kept unchanged; only an empty id is generated.
        if (string.IsNullOrEmpty(model.EmailQueueId))
        {
            string friendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.EmailQueue>(model.TenantId);

            model.EmailQueueId = _idHelper.GenerateUniqueId<BaseIdDefinition.EmailQueue>(model.TenantId, friendlyId);
        }

        // Validation runs after id generation, so the validator sees the generated id.
        var validator = new EmailQueueAddValidator(model);

        var errors = validator.Run();

        if (errors.Any())
        {
            response.Errors = errors;
            return response;
        }

        // CreatedUtc and ModifiedUtc come from two separate Now() calls, so they can differ
        // slightly.
        var emailQueue = new Data.Entities.EmailQueue(model.TenantId)
        {
            EmailQueueId = model.EmailQueueId,
            From = model.From,
            FromName = model.FromName,
            To = model.To,
            Subject = model.Subject,
            Message =  model.Message,
            SenderReference = model.SenderReference,
            SenderReferenceId = model.SenderReferenceId,
            CreatedUtc = _dateTimeProvider.Now(),
            ModifiedUtc = _dateTimeProvider.Now(),
            CopiesToEmailAddresses = model.CopiesToEmailAddresses,
            BlindCopiesToEmailAddresses = model.BlindCopiesToEmailAddresses
        };
        
        storage.Add(emailQueue);
        
        // Attachments are added to the same storage after the parent. Any attachment that already
        // carries an id is skipped there.
        AddEmailQueueFiles(storage, model.EmailQueueId, model.EmailQueueFiles, model.TenantId);

        if (dbTransactionHandler == null)
        {
            storage.SaveChanges();
        }
        
        response.EntityId = model.EmailQueueId;
        
        return response;
    }

    /// <summary>
    /// The entry is found by EmailQueueId alone, with no tenant filter. Unlike Add, no id is
    /// generated and EntityId is not set.
    /// </summary>
    public ServerResponse Edit(EmailQueueModel model, IDbTransactionHandler? dbTransactionHandler = null)
    {
        ServerResponse response = new ServerResponse();

        IStorage storage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);

        var emailQueue = storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == model.EmailQueueId);

        // The looked-up entity, which may be null, is given to the validator along with the model.
        var validator = new EmailQueueUpdateValidator(model, emailQueue);

        var errors = validator.Run();

        if (errors.Any())
        {
            response.Errors = errors;
            return response;
        }
        
        // Only these fields are copied. TenantId, CreatedUtc, Tries and SentDateUtc keep their
        // stored values.
        emailQueue.FromName = model.FromName;
        emailQueue.From = model.From;
        emailQueue.To = model.To;
        emailQueue.Message = model.Message;
        emailQueue.Subject = model.Subject;
        emailQueue.SenderReference = model.SenderReference;
        emailQueue.SenderReferenceId = model.SenderReferenceId;
        emailQueue.ModifiedUtc = _dateTimeProvider.Now();
        emailQueue.CopiesToEmailAddresses = model.CopiesToEmailAddresses;
        emailQueue.BlindCopiesToEmailAddresses = model.BlindCopiesToEmailAddresses;
    
        ICollection<Data.Entities.EmailQueueFile> existingEmailQueueFile = null;
        
        // The attachments already loaded on the entity are used when present; otherwise they are
        // queried by queue id.
        if (emailQueue.EmailQueueFiles is not null)
        {
            existingEmailQueueFile = emailQueue.EmailQueueFiles;
        }
        else
        {
            existingEmailQueueFile = storage.EmailQueueFiles.Where(x => x.EmailQueueId == model.EmailQueueId).ToList();
        }

        if (existingEmailQueueFile is not null)
        {
            foreach (var emailQueueFile in existingEmailQueueFile)
            {
                // Any stored attachment whose id is not in the model is removed, so the model's
                // list describes the full set of attachments to keep; a null list keeps none.
                if (model.EmailQueueFiles?.Any(x=> x.EmailQueueFileId == emailQueueFile.EmailQueueFileId) != true)
                {
                    storage.Delete(emailQueueFile);
                }
            }
        }
        
        // Only attachments without an id are created. A model attachment whose id is not stored is
        // therefore neither created nor deleted.
        if (model.EmailQueueFiles is not null)
        {
            AddEmailQueueFiles(storage, model.EmailQueueId, model.EmailQueueFiles, model.TenantId);
        }
        
        if (dbTransactionHandler == null)
        {
            storage.SaveChanges();
        }
        
        return response;
    }

    /// <summary>
    /// Takes the storage as a parameter so its adds join the caller's unit of work; it never saves.
    /// The returned response never carries errors.
    /// </summary>
    public ServerResponse AddEmailQueueFiles(IStorage storage, string emailQueueId, IEnumerable<EmailQueueFileModel> emailQueueFiles, string tenantId)
    {
        var response = new ServerResponse();

        if (emailQueueFiles is not null)
        {
            foreach (var emailQueueFile in emailQueueFiles)
            {
                // Attachments that already have an id count as existing and are skipped. New ids
                // are written back into the model items.
                if (string.IsNullOrEmpty(emailQueueFile.EmailQueueFileId))
                {
                    string friendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.EmailQueueFile>(tenantId);

                    emailQueueFile.EmailQueueFileId = _idHelper.GenerateUniqueId<BaseIdDefinition.EmailQueueFile>(tenantId, friendlyId);

                    // Stays 0 for null content; for example, 2048-byte content gives ContentLength
                    // 2048.
                    int contentLength = 0;

                    if (emailQueueFile.Content != null)
                    {
                        contentLength = emailQueueFile.Content.Length;
                    }

                    var newEmailQueueFile = new Data.Entities.EmailQueueFile(tenantId)
                    {
                        EmailQueueFileId = emailQueueFile.EmailQueueFileId,
                        EmailQueueId = emailQueueId,
                        Content = emailQueueFile.Content,
                        ContentType = emailQueueFile.ContentType,
                        FileExtension = emailQueueFile.FileExtension,
                        FileName = emailQueueFile.FileName,
                        ContentLength = contentLength,
                    };

                    storage.Add(newEmailQueueFile);
                }
            }
        }

        return response;
    }
    
    /// <summary>
    /// Lists a tenant's non-deleted entries. maxAttempts is not read from storage but copied
    /// unchanged into every row, with a default of 5.
    /// </summary>
    public ServerResponse<List<EmailQueueListModel>> GetAll(int skip, int take, SortType sort, string tenantId, int maxAttempts = 5)
    {
        var emailQueue = _storage.EmailQueues.Where(x => x.DeletedUtc == null && x.TenantId == tenantId).Select(x => new EmailQueueListModel()
        {
            EmailQueueId = x.EmailQueueId,
            From = x.From,
            FromName = x.FromName,
            To = x.To,
            Subject = x.Subject,
            Message = x.Message,
            Tries = x.Tries,
            MaxAttempts = maxAttempts,
            SentDateUtc = x.SentDateUtc,
            SenderReference = x.SenderReference,
            SenderReferenceId = x.SenderReferenceId,
            LatestException = x.LatestException,
            CreatedUtc = x.CreatedUtc,
            ModifiedUtc = x.ModifiedUtc,
            Bcc = x.BlindCopiesToEmailAddresses,
            CC = x.CopiesToEmailAddresses,
            NumOfAttachments = x.EmailQueueFiles.Count
        });

        // Sort values other than Asc and Desc add no ordering.
        switch (sort)
        {
            case SortType.Asc:
                emailQueue = emailQueue.OrderBy(x => x.CreatedUtc);
                break;
            case SortType.Desc:
                emailQueue = emailQueue.OrderByDescending(x => x.CreatedUtc);
                break;
        }

        // Skip and take values of 0 or less are ignored. Skip comes before take, so skip 20 and
        // take 10 give rows 21 to 30.
        if (skip > 0)
        {
            emailQueue = emailQueue.Skip(skip);
        }
        
        if (take > 0)
        {
            emailQueue = emailQueue.Take(take);
        }
        
        // The composed query runs once, here.
        var response = new ServerResponse<List<EmailQueueListModel>>()
        {
            Data = emailQueue.ToList()
        };
        
        return response;
    }

    /// <summary>
    /// Needs to be in EmailQueueService as it is the one that sets the delete to a queued email
    /// </summary>
    public bool DeleteAllFailures()
    {
        // Covers every tenant: all unsent, non-deleted entries with at least one try are
        // soft-deleted with one shared timestamp.
        var singleEmailQueue = _storage.EmailQueues
            .Where(x => x.DeletedUtc == null && x.SentDateUtc == null && x.Tries > 0).ToList();

        var dateTimeProvider = _dateTimeProvider.Now();

        foreach (var queuedEmail in singleEmailQueue)
        {
            queuedEmail.DeletedUtc = dateTimeProvider;
            queuedEmail.ModifiedUtc = dateTimeProvider;
        }

        // Runs even when nothing matched; the method returns true in every case.
        _storage.SaveChanges();

        return true;
    }

    /// <summary>
    /// Like DeleteAllFailures but without the Tries condition, so never-tried pending mails are
    /// deleted too, across all tenants.
    /// </summary>
    public bool DeleteAllActive()
    {
        var singleEmailQueue = _storage.EmailQueues
            .Where(x => x.DeletedUtc == null && x.SentDateUtc == null).ToList();

        var dateTimeProvider = _dateTimeProvider.Now();

        foreach (var queuedEmail in singleEmailQueue)
        {
            queuedEmail.DeletedUtc = dateTimeProvider;
            queuedEmail.ModifiedUtc = dateTimeProvider;
        }

        _storage.SaveChanges();

        return true;
    }

    /// <summary>
    /// Matches by id only, so an already deleted entry gets its DeletedUtc stamped again. Returns
    /// false only when no entry has the id.
    /// </summary>
    public bool Delete(string id)
    {
        var singleEmailQueue = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == id);

        if (singleEmailQueue is not null)
        {
            singleEmailQueue.DeletedUtc = _dateTimeProvider.Now();
            singleEmailQueue.ModifiedUtc = _dateTimeProvider.Now();

            _storage.SaveChanges();
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Records one failed attempt; for example, Tries 2 becomes 3. Once Tries reaches the limit
    /// given to GetQueuedEmailsThatAreNotSent, the mail is no longer returned there.
    /// </summary>
    public bool UpdateRetryCount(string queuedEmailId)
    {
        var singleEmailQueue = _storage.EmailQueues.FirstOrDefault(x=> x.EmailQueueId == queuedEmailId);

        if (singleEmailQueue is not null)
        {
            var tries = singleEmailQueue.Tries;

            singleEmailQueue.LastTriedSendDateUtc = _dateTimeProvider.Now();
            singleEmailQueue.Tries = tries + 1;
            singleEmailQueue.ModifiedUtc = _dateTimeProvider.Now();
            
            _storage.SaveChanges();
            return true;
        }

        return false;
    }

    public bool FlagQueuedEmailAsSent(string queuedEmailId)
    {
        var singleEmailQueue = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

        if (singleEmailQueue is not null)
        {
            // Tries is zeroed only when the entry was already marked sent. A first-time flag keeps
            // the count of failed attempts.
            if (singleEmailQueue.SentDateUtc != null)
            {
                singleEmailQueue.Tries = 0;
            }

            singleEmailQueue.ModifiedUtc = _dateTimeProvider.Now();
            // Overwrites any earlier sent date with the current time, and clears the attempt time
            // and error.
            singleEmailQueue.SentDateUtc = _dateTimeProvider.Now();
            singleEmailQueue.LastTriedSendDateUtc = null;
            singleEmailQueue.LatestException = null;

            _storage.SaveChanges();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Makes a mail pending again by clearing Tries, the sent date and the error. DeletedUtc is
    /// left as is, so a deleted mail stays excluded. Nothing happens when the id is unknown.
    /// </summary>
    public void ResetQueuedEmail(string queuedEmailId)
    {
        var singleEmailQueue = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

        if (singleEmailQueue is not null)
        {
            singleEmailQueue.Tries = 0;
            singleEmailQueue.ModifiedUtc = _dateTimeProvider.Now();
            singleEmailQueue.SentDateUtc = null;
            singleEmailQueue.LastTriedSendDateUtc = null;
            singleEmailQueue.LatestException = null;

            _storage.SaveChanges();
        }
    }

    public void ResetAllQueuedEmailErrors(int maxAttempts = 5)
    {
        // With the default of 5, an entry with Tries 5 is reset and one with Tries 4 is untouched.
        // SentDateUtc is not filtered, so a matching entry already marked sent is made pending
        // again.
        var emailQueues = _storage.EmailQueues.Where(x => x.DeletedUtc == null && x.Tries >= maxAttempts).ToList();

        foreach (var emailQueue in emailQueues)
        {
            emailQueue.Tries = 0;
            emailQueue.ModifiedUtc = _dateTimeProvider.Now();
            emailQueue.SentDateUtc = null;
            emailQueue.LastTriedSendDateUtc = null;
            emailQueue.LatestException = null;
        }

        _storage.SaveChanges();
    }

    /// <summary>
    /// Stores the error text only; ModifiedUtc and Tries are left unchanged.
    /// </summary>
    public bool UpdateLatestException(string queuedEmailId, string latestException)
    {
        var singleEmailQueue = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

        if (singleEmailQueue is not null)
        {
            singleEmailQueue.LatestException = latestException;

            _storage.SaveChanges();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns pending mails of every tenant with their attachment contents. With maxRetryCount 5,
    /// entries with Tries 0 to 4 are returned.
    /// </summary>
    public IEnumerable<EmailQueueModel> GetQueuedEmailsThatAreNotSent(int maxRetryCount)
    {
        var emailQueue = _storage.EmailQueues.Where(e => e.SentDateUtc == null 
                                                         && e.DeletedUtc == null 
                                                         && e.Tries < maxRetryCount).Select(e => new EmailQueueModel(e.TenantId)
        {
            EmailQueueId = e.EmailQueueId,
            FromName = e.FromName,
            From = e.From,
            To = e.To,
            Subject = e.Subject,
            Message = e.Message,
            SenderReference = e.SenderReference,
            SenderReferenceId = e.SenderReferenceId,
            Tries = e.Tries,
            SentDateUtc = e.SentDateUtc,
            LatestException = e.LatestException,
            LastTriedSendDateUtc = e.LastTriedSendDateUtc,
            BlindCopiesToEmailAddresses = e.BlindCopiesToEmailAddresses,
            CopiesToEmailAddresses = e.CopiesToEmailAddresses,
            EmailQueueFiles = e.EmailQueueFiles.Select(x => new EmailQueueFileModel
            {
                Content = x.Content,
                ContentType = x.ContentType,
                EmailQueueFileId = x.EmailQueueFileId,
                FileExtension = x.FileExtension,
                FileName = x.FileName,
            }).ToList()
        });

        return emailQueue.ToList();
    }
}
