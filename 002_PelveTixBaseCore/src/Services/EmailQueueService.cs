/*
 * Manages the outgoing email queue in IStorage: it enqueues validated messages and records the
 * outcome of each send attempt. UpdateRetryCount, UpdateLatestException and FlagQueuedEmailAsSent
 * update one email found by its id. All deletes are soft, setting DeletedUtc and ModifiedUtc. The
 * single-email methods return false when the id is not found instead of throwing, while Add throws
 * CustomValidationException on invalid input.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Helpers;
using PelveTix.Base.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Helpers.Validation;

namespace PelveTix.Base.Core.Services
{
    public class EmailQueueService
    {
        private readonly IStorage _storage;

        public EmailQueueService(IStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Only the addressing, subject, message and sender reference fields are copied to the new
        /// entity.
        /// </summary>
        public GetEmailQueueModel Add(AddEmailQueueModel model)
        {
            List<string> validationErrors = ValidateAdd(model);
            if (validationErrors.Any())
            {
                throw new CustomValidationException("Add - Validation is invalid", validationErrors);
            }

            var email = new PelveTix.Base.Core.Data.Entities.EmailQueue()
            {
                EmailQueueId = model.EmailQueueId,               
                From = model.From,
                FromName = model.FromName,
                To = model.To,
                Subject = model.Subject,
                SenderReference = model.SenderReference,
                Message = model.Message,
                SenderReferenceId = model.SenderReferenceId,

                CreatedUtc = DateTime.UtcNow,
                ModifiedUtc = DateTime.UtcNow
            };

            _storage.Add(email);

            _storage.SaveChanges();

            // The returned model is mapped by AutoMapper's static Mapper from the input model, not
            // from the saved entity.
            var result = Mapper.Map<GetEmailQueueModel>(model);

            return result;
        }       

        /// <summary>
        /// A failure is an email that is not deleted, never sent and tried at least once: Tries 2
        /// with no SentDateUtc is deleted, while Tries 0 stays queued.
        /// </summary>
        public bool DeleteAllFailures()
        {
            List<Data.Entities.EmailQueue> emails =
                _storage.EmailQueues.Where(x => x.DeletedUtc == null && x.SentDateUtc == null && x.Tries > 0).ToList();

            // One timestamp is shared so the whole batch gets an identical DeletedUtc.
            DateTime utcNow = DateTime.UtcNow;

            foreach(var email in emails)
            {
                email.DeletedUtc = utcNow;
                email.ModifiedUtc = utcNow;
            }

            _storage.SaveChanges();

            return true;
        }

        /// <summary>
        /// Clears every unsent, undeleted email whether or not it was tried, so it covers
        /// everything DeleteAllFailures would clear.
        /// </summary>
        public bool DeleteAllActive()
        {
            List<Data.Entities.EmailQueue> emails =
                _storage.EmailQueues.Where(x => x.DeletedUtc == null && x.SentDateUtc == null).ToList();

            DateTime utcNow = DateTime.UtcNow;

            foreach (var email in emails)
            {
                email.DeletedUtc = utcNow;
                email.ModifiedUtc = utcNow;
            }

            _storage.SaveChanges();

            return true;
        }

        public bool Delete(string id)
        {
            // The lookup ignores DeletedUtc, so an email that is already deleted is found again
            // and its DeletedUtc moves forward.
            var email = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == id);

            if (email != null)
            {
                email.DeletedUtc = DateTime.UtcNow;
                email.ModifiedUtc = DateTime.UtcNow;
                _storage.SaveChanges();
                return true;
            }

            else return false;
        }

        /// <summary>
        /// Records one more send attempt: Tries 2 becomes 3, and LastTriedSendDateUtc is set to
        /// now.
        /// </summary>
        public bool UpdateRetryCount(string queuedEmailId)
        {
            var email = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

            if (email != null)
            {
                var numberOfTries = email.Tries;

                email.LastTriedSendDateUtc = DateTime.UtcNow;
                email.Tries = numberOfTries + 1;
                email.ModifiedUtc = DateTime.UtcNow;
                _storage.SaveChanges();
                return true;
            }

            else return false;
        }

        /// <summary>
        /// Tries is reset to 0 only when the email already has a SentDateUtc, that is when it is
        /// flagged a second time; on a first flag it keeps its attempt count. LastTriedSendDateUtc
        /// is cleared in both cases.
        /// </summary>
        public bool FlagQueuedEmailAsSent(string queuedEmailId)
        {
            var email = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

            if (email != null)
            {
                if (email.SentDateUtc.HasValue)
                {
                    email.Tries = 0;
                }

                email.ModifiedUtc = DateTime.UtcNow;
                email.SentDateUtc = DateTime.UtcNow;
                email.LastTriedSendDateUtc = null;
                _storage.SaveChanges();
                return true;
            }
            
            else return false;
        }

        /// <summary>
        /// Overwrites the previous text and, unlike the other updates, leaves ModifiedUtc as it
        /// was.
        /// </summary>
        public bool UpdateLatestException(string queuedEmailId, string latestException)
        {
            var email = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == queuedEmailId);

            if(email != null)
            {
                email.LatestException = latestException;
                _storage.SaveChanges();
                return true;
            }

            else return false;
        }

        /// <summary>
        /// A null model returns at once with only EmailQueueObjectNull, so the property reads below
        /// never run on null. Otherwise each failing rule adds its own key, so one model can yield
        /// several.
        /// </summary>
        private List<string> ValidateAdd(AddEmailQueueModel queue)
        {
            List<string> validationErrors = new List<string>();

            if (queue == null)
            {
                validationErrors.Add(ErrorKeys.EmailQueueObjectNull);
                return validationErrors;
            }
            if (string.IsNullOrEmpty(queue.From))
            {
                validationErrors.Add(ErrorKeys.EmailQueueFromRequired);
            }
            if (string.IsNullOrEmpty(queue.To))
            {
                validationErrors.Add(ErrorKeys.EmailQueueToRequired);
            }
            if (string.IsNullOrEmpty(queue.Message))
            {
                validationErrors.Add(ErrorKeys.EmailQueueMessageRequired);
            }
            if (string.IsNullOrEmpty(queue.Subject))
            {
                validationErrors.Add(ErrorKeys.EmailQueueSubjectRequired);
            }
            if (!EmailValidator.IsValidEmail(queue.To))
            {
                validationErrors.Add(ErrorKeys.EmailQueueToAddressNotValid);
            }
            if (!EmailValidator.IsValidEmail(queue.From))
            {
                validationErrors.Add(ErrorKeys.EmailQueueFromAddressNotValid);
            }

            return validationErrors;
        }
    }
}
