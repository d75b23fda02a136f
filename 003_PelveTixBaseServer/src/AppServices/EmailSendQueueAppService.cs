using Microsoft.Extensions.Logging;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Server.Code.EmailDispatchers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Models.EmailQueue;

namespace PelveTix.Base.Server.AppServices
{
    /// <summary>
    /// Sends the queued emails through the dispatcher of the configured email mode. A sent email is
    /// flagged as sent; a failing one keeps its error and gets one more try counted, so later runs
    /// retry it until the retry count is reached.
    /// </summary>
    public class EmailSendQueueAppService
    {
        private readonly EmailQueueService _emailQueueService;
        private readonly EmailDispatcherFactory _emailDispatcherFactory;
        private readonly EmailSettings _emailSettings;
        private readonly ILogger<EmailSendQueueAppService> _logger;

        public EmailSendQueueAppService(EmailQueueService emailQueueService, EmailDispatcherFactory emailDispatcherFactory,
            EmailSettings emailSettings, ILogger<EmailSendQueueAppService> logger)
        {
            _emailQueueService = emailQueueService;
            _emailDispatcherFactory = emailDispatcherFactory;
            _emailSettings = emailSettings;
            _logger = logger;
        }

        /// <summary>
        /// Sends every tenant's queued emails that have fewer tries than retryCount.
        /// </summary>
        public void SendEmailsInQueue(int retryCount)
        {
            // Covers all tenants in one run.
            SendEmails(_emailQueueService.GetQueuedEmailsThatAreNotSent(retryCount));
        }

        /// <summary>
        /// Sends the tenant's queued emails that have fewer tries than retryCount.
        /// </summary>
        public Task SendEmailsInQueueAsync(int retryCount, string tenantId)
        {
            // Narrows the queued emails to the tenant, then sends them before returning.
            SendEmails(_emailQueueService.GetQueuedEmailsThatAreNotSent(retryCount).Where(x => x.TenantId == tenantId));
            // All work is done by now; the task is already complete.
            return Task.CompletedTask;
        }

        private void SendEmails(IEnumerable<EmailQueueModel> queuedEmails)
        {
            // One dispatcher serves the whole batch. When there is none, nothing is sent and no
            // tries are counted.
            var emailDispatcher = _emailDispatcherFactory.GetEmailDispatcherUsingAppSetting();
            if (emailDispatcher == null)
            {
                _logger.LogError($"No email dispatcher for email mode '{_emailSettings.EmailMode}', the queued emails were not sent!");
                return;
            }

            foreach (var queuedEmail in queuedEmails)
            {
                // Each email has its own try, so one failure does not stop the rest of the batch.
                SendEmail(emailDispatcher, queuedEmail);
            }
        }

        private void SendEmail(IEmailDispatcher emailDispatcher, EmailQueueModel queuedEmail)
        {
            try
            {
                // Without From, both the address and the name come from the no-reply settings, and
                // FromName is ignored.
                var emailModel = new EmailModel
                {
                    FromEmailAddress = string.IsNullOrEmpty(queuedEmail.From) ? _emailSettings.NoReplyFromAddress : queuedEmail.From,
                    FromName = string.IsNullOrEmpty(queuedEmail.From) ? _emailSettings.NoReplyFromName : queuedEmail.FromName,
                    MultiRecipientsEmailAddresses = queuedEmail.To,
                    CopiesToEmailAddresses = queuedEmail.CopiesToEmailAddresses,
                    BlindCopiesToEmailAddresses = queuedEmail.BlindCopiesToEmailAddresses,
                    Subject = queuedEmail.Subject,
                    Body = queuedEmail.Message,
                    Attachments = queuedEmail.EmailQueueFiles
                        .Select(x => new EmailAttachmentModel { Stream = new MemoryStream(x.Content), FileName = x.FileName })
                        .ToList()
                };

                emailDispatcher.SendEmail(emailModel);
                // Flagged only after the dispatcher returned without throwing.
                _emailQueueService.FlagQueuedEmailAsSent(queuedEmail.EmailQueueId!);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, $"Failed to send queued email: {queuedEmail.EmailQueueId}");
                // The error is stored as the stack trace and the message, joined by HTML line
                // breaks.
                _emailQueueService.UpdateLatestException(queuedEmail.EmailQueueId!, "Stacktrace: " + ex.StackTrace + "<br/><br/>Message: " + ex.Message);
                // Each failure adds one try. Once the count reaches retryCount, the email is no
                // longer fetched for sending.
                _emailQueueService.UpdateRetryCount(queuedEmail.EmailQueueId!);
            }
        }
    }
}
