/*
 * Sends the emails still waiting in the queue. It loads every row with no sent date, no deleted
 * date and fewer tries than the given limit, builds a dispatcher Email from each row and sends it.
 * After a successful send it flags the row as sent. If anything throws, it stores the stack trace
 * and message on the row and calls UpdateRetryCount.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Server.Code.Dispatchers;

namespace PelveTix.Base.Server.AppServices
{
    public class EmailQueueAppService
    {
        private readonly IStorage _storage;
        private readonly EmailQueueService _emailQueueService;
        private readonly IEmailDispatcher _emailDispatcher;
        public EmailQueueAppService(IStorage storage, EmailQueueService emailQueueService, IEmailDispatcher emailDispatcher)
        {
            _storage = storage;
            _emailQueueService = emailQueueService;
            _emailDispatcher = emailDispatcher;
        }

        public void SendEmailsInQueue(int retryCount)
        {
            // The whole batch is loaded into a list before any email is sent.
            List<EmailQueue> emailsToBeSent = GetQueuedEmailsThatAreNotSent(retryCount);
            foreach (EmailQueue email in emailsToBeSent)
            {
                // SendEmail catches every exception, so one failed email does not stop the rest of
                // the loop; its bool result is ignored here.
                SendEmail(email);
            }
        }

        bool SendEmail(EmailQueue queuedEmail)
        {
            try
            {
                Base.Server.Code.Dispatchers.Email emailMessage = new Base.Server.Code.Dispatchers.Email
                {
                    FromEmailAddress = queuedEmail.From,
                    FromName = queuedEmail.FromName,
                    MultiRecipientsEmailAddresses = queuedEmail.To,
                    Subject = queuedEmail.Subject,
                    Body = queuedEmail.Message
                };
                _emailDispatcher.SendEmail(emailMessage);
                // The row is flagged only after the dispatcher returns without throwing. If this
                // call throws, the catch still records an exception and a retry for an email that
                // already went out.
                _emailQueueService.FlagQueuedEmailAsSent(queuedEmail.EmailQueueId);
                return true;
            }
            catch (System.Exception ex)
            {
                // The parts are joined with HTML line breaks, giving text like "Stacktrace:
                // ...<br/><br/>Message: ...".
                string exceptionString = "Stacktrace: " + ex.StackTrace + "<br/><br/>Message: " + ex.Message;
                _emailQueueService.UpdateLatestException(queuedEmail.EmailQueueId, exceptionString);
                _emailQueueService.UpdateRetryCount(queuedEmail.EmailQueueId);
                return false;
            }
        }

        List<EmailQueue> GetQueuedEmailsThatAreNotSent(int maxRetryCount)
        {
            // The limit is exclusive: with maxRetryCount 3, rows with Tries 0, 1 or 2 are picked.
            // A limit of 0 or less selects nothing.
            IQueryable<EmailQueue> result = _storage.EmailQueues.Where(e => e.SentDateUtc == null && e.DeletedUtc == null && e.Tries < maxRetryCount);
            return result.ToList();
        }
    }
}
