/*
 * Sends email for basic-auth API clients, either at once through a dispatcher chosen from app
 * settings or by adding it to a queue service tagged with the client's tenant id. Both endpoints
 * follow the same path: resolve the tenant id from the authenticated request, replace a null
 * attachment list with an empty one, validate with ValidateContract, map the contract to the send
 * or queue model, and decode each base64 attachment. Failures come back as 400 responses whose
 * text lists the errors through FormatErrorsAsList. Exceptions raised while sending or queueing
 * are logged before being returned the same way. EmailSendWebContract and EmailAttachmentContract
 * are the request bodies both endpoints bind.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Server.Authorization.FiltersAndAttributes;
using PelveTix.Base.Server.Code.EmailDispatchers;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Controllers
{
    [Route("api")]
    [ApiExplorerSettings(GroupName = "base")]
    [ApiController]
    public class EmailDispatcherApiController : ControllerBase
    {
        /// <summary>
        /// Returned by both endpoints when no tenant id can be resolved from the basic-auth
        /// credentials.
        /// </summary>
        private const string BasicAuthRequestTenantIdError = "Request is not valid! Basic Auth failed or client not found!";

        private readonly EmailDispatcherFactory _emailDispatcherFactory;
        private Microsoft.Extensions.Logging.ILogger<EmailDispatcherApiController> _logger;
        private ApiBasicAuthTenantClientWebAppService _apiBasicAuthTenantClientWebAppService;
        private IEmailQueueService _emailQueueService;

        public EmailDispatcherApiController(
            EmailDispatcherFactory emailDispatcherFactory,
            Microsoft.Extensions.Logging.ILogger<EmailDispatcherApiController> logger,
            ApiBasicAuthTenantClientWebAppService apiBasicAuthTenantClientWebAppService,
            IEmailQueueService emailQueueService)
        {
            _emailDispatcherFactory = emailDispatcherFactory;
            _logger = logger;
            _apiBasicAuthTenantClientWebAppService = apiBasicAuthTenantClientWebAppService;
            _emailQueueService = emailQueueService;
        }

        // PUT: api/SendEmailDirectly
        [HttpPut]
        [Route("SendEmailDirectly")]
        [BasicAuthRequirement()]
        public ActionResult<EmailSendWebContract> SendEmailDirectly([FromBody] EmailSendWebContract emailSendWebContract)
        {
            // A null or empty tenant id skips all work and falls through to the 400 at the end of
            // the method.
            string? apiClientTenantId = BasicAuthHttpContextHelper.GetUserTenantId(HttpContext, _apiBasicAuthTenantClientWebAppService);
            if (String.IsNullOrEmpty(apiClientTenantId) == false)
            {
                // A body with "FileAttachments": null overrides the constructor's empty list;
                // replacing it here keeps the attachment loop from throwing.
                if (emailSendWebContract.FileAttachments == null)
                {
                    emailSendWebContract.FileAttachments = new List<EmailAttachmentContract>();
                }

                // Using appsetting configuration for email dispatcher
                IEmailDispatcher emailDispatcher = _emailDispatcherFactory.GetEmailDispatcherUsingAppSetting();
                // Checked before validation, so a missing dispatcher configuration is reported
                // even for an otherwise invalid request.
                if (emailDispatcher == null)
                {
                    return BadRequest("Request is not valid! No email dispatcher found!");
                }

                // Validate input contract values
                ServerResponse<String> validationResult = ValidateContract(emailSendWebContract);
                if (!validationResult.IsValid)
                {
                    return BadRequest("Request is not valid! See following errors: " + FormatErrorsAsList(validationResult.Errors));
                }
                
                // Map contract model to Email domain model used when sending email
                EmailModel emailModel = new EmailModel()
                {
                    FromName = emailSendWebContract.FromName,
                    FromEmailAddress = emailSendWebContract.FromEmailAddress,
                    MultiRecipientsEmailAddresses = emailSendWebContract.MultiRecipientsEmailAddresses,
                    CopiesToEmailAddresses = emailSendWebContract.CopiesToEmailAddresses,
                    BlindCopiesToEmailAddresses = emailSendWebContract.BlindCopiesToEmailAddresses,
                    Subject = emailSendWebContract.Subject,
                    Body = emailSendWebContract.Body
                };

                // Handle attachments
                foreach (EmailAttachmentContract attachment in emailSendWebContract.FileAttachments)
                {
                    // Attachments with empty data are skipped without error, so a file name alone
                    // adds nothing.
                    if (!String.IsNullOrEmpty(attachment.FileDataAsBase64String))
                    {
                        // Convert to stream
                        byte[] attachmentFileBytes = Convert.FromBase64String(attachment.FileDataAsBase64String);
                        MemoryStream attachmentFileMemoryStream = new MemoryStream(attachmentFileBytes);
                        attachmentFileMemoryStream.Seek(0, SeekOrigin.Begin);

                        // Make email attachment
                        EmailAttachmentModel emailAttachmentModel = new EmailAttachmentModel()
                        {
                            FileName = attachment.FileName,
                            Stream = attachmentFileMemoryStream
                        };
                        emailModel.Attachments.Add(emailAttachmentModel);
                    }
                }

                // Send email using dispatcher
                try
                {
                    // On success the received contract is returned unchanged as the response body.
                    emailDispatcher.SendEmail(emailModel);
                    return emailSendWebContract;
                }
                catch (Exception e)
                {
                    string errorMessage = "Request is not valid! Exception occurred when trying to send email, exception: " + e.Message;
                    // Only one level of inner exception is added; for example, an outer "Send
                    // failed" over an inner "Timeout" yields "...exception: Send failed,
                    // innerException: Timeout".
                    if (e.InnerException != null)
                    {
                        errorMessage += ", innerException: " + e.InnerException.Message;
                    }
                    // The full exception goes to the log, while the client only gets the joined
                    // messages.
                    _logger.LogError(e, errorMessage);
                    return BadRequest(errorMessage);
                }
            }

            return BadRequest(BasicAuthRequestTenantIdError);
        }

        // PUT: api/AddSendEmailToQueue
        [HttpPut]
        [Route("AddSendEmailToQueue")]
        [BasicAuthRequirement()]
        public ActionResult<EmailSendWebContract> AddSendEmailToQueue([FromBody] EmailSendWebContract emailSendWebContract)
        {
            string? apiClientTenantId = BasicAuthHttpContextHelper.GetUserTenantId(HttpContext, _apiBasicAuthTenantClientWebAppService);
            if (String.IsNullOrEmpty(apiClientTenantId) == false)
            {
                if (emailSendWebContract.FileAttachments == null)
                {
                    emailSendWebContract.FileAttachments = new List<EmailAttachmentContract>();
                }

                // Validate input contract values
                ServerResponse<String> validationResult = ValidateContract(emailSendWebContract);
                if (!validationResult.IsValid)
                {
                    return BadRequest("Request is not valid! See following errors: " + FormatErrorsAsList(validationResult.Errors));
                }

                // Map contract model to Email queue domain model
                EmailQueueModel emailQueueModel = new EmailQueueModel(apiClientTenantId)
                {
                    FromName = emailSendWebContract.FromName,
                    From = emailSendWebContract.FromEmailAddress,
                    To = emailSendWebContract.MultiRecipientsEmailAddresses,
                    CopiesToEmailAddresses = emailSendWebContract.CopiesToEmailAddresses,
                    BlindCopiesToEmailAddresses = emailSendWebContract.BlindCopiesToEmailAddresses,
                    Subject = emailSendWebContract.Subject,
                    Message = emailSendWebContract.Body,
                };

                // Handle attachments
                foreach (EmailAttachmentContract attachment in emailSendWebContract.FileAttachments)
                {
                    if (!String.IsNullOrEmpty(attachment.FileDataAsBase64String))
                    {
                        // Convert to bytes
                        byte[] attachmentFileBytes = Convert.FromBase64String(attachment.FileDataAsBase64String);

                        // Make email queue attachment
                        EmailQueueFileModel emailQueueFileModel = new EmailQueueFileModel()
                        {
                            FileName = attachment.FileName,
                            Content = attachmentFileBytes
                        };
                        emailQueueModel.EmailQueueFiles.Add(emailQueueFileModel);
                    }
                }

                // Add to sendout queue
                try
                {
                    ServerResponse emailQueueAddResponse = _emailQueueService.Add(emailQueueModel, null);
                    // A null response and an invalid response are reported with separate messages,
                    // and both end as 400.
                    if (emailQueueAddResponse != null)
                    {
                        if (emailQueueAddResponse.IsValid)
                        {
                            return emailSendWebContract;
                        }
                        else
                        {
                            return BadRequest("Request is not valid! Failed to add email to queue. See following errors: " + FormatErrorsAsList(emailQueueAddResponse.Errors));
                        }
                    }
                    else
                    {
                        return BadRequest("Request is not valid! Failed to add email to queue since empty add response!");
                    }
                }
                catch (Exception e)
                {
                    // Same message format as in SendEmailDirectly, with "add email to queue" in
                    // the text.
                    string errorMessage = "Request is not valid! Exception occurred when trying to add email to queue, exception: " + e.Message;
                    if (e.InnerException != null)
                    {
                        errorMessage += ", innerException: " + e.InnerException.Message;
                    }
                    _logger.LogError(e, errorMessage);
                    return BadRequest(errorMessage);
                }
            }

            return BadRequest(BasicAuthRequestTenantIdError);
        }

        /// <summary>
        /// Builds a ServerResponse whose Errors list gathers every missing required field; a null
        /// contract returns at once with its single error. Only Subject, Body and
        /// MultiRecipientsEmailAddresses are required here, so the sender and copy addresses may be
        /// empty.
        /// </summary>
        private ServerResponse<String> ValidateContract(EmailSendWebContract emailSendWebContract)
        {
            ServerResponse<String> response = new ServerResponse<String>();

            if (emailSendWebContract == null)
            {
                response.Errors.Add("EmailSendWebContract is null!");
                return response;
            }

            // Validate for required fields
            if (String.IsNullOrEmpty(emailSendWebContract.Subject))
            {
                response.Errors.Add("Subject is empty!");
            }

            if (String.IsNullOrEmpty(emailSendWebContract.Body))
            {
                response.Errors.Add("Body is empty!");
            }

            if (String.IsNullOrEmpty(emailSendWebContract.MultiRecipientsEmailAddresses))
            {
                response.Errors.Add("MultiRecipientsEmailAddresses is empty!");
            }

            return response;
        }

        /// <summary>
        /// Puts each error on its own line prefixed with a dash, starting with a line break so the
        /// first error does not share a line with the lead-in text. For example, "Subject is
        /// empty!" and "Body is empty!" give NewLine + "-Subject is empty!" + NewLine + "-Body is
        /// empty!". An empty collection yields an empty string.
        /// </summary>
        private string FormatErrorsAsList(ICollection<String> errors)
        {
            string list = String.Empty;
            foreach (string error in errors)
            {
                list += Environment.NewLine + "-" + error;
            }
            return list;
        }
    }

    /// <summary>
    /// Request body shared by both email endpoints. Each address field is passed on as a single
    /// string and is not parsed here.
    /// </summary>
    public class EmailSendWebContract
    {
        /// <summary>
        /// Starts with an empty attachment list, so a body that omits FileAttachments still binds
        /// to a usable list.
        /// </summary>
        public EmailSendWebContract()
        {
            FileAttachments = new List<EmailAttachmentContract>();
        }

        /// <summary>
        /// DefaultValue is metadata for tools that read it; it does not assign the property, which
        /// stays null until bound.
        /// </summary>
        [DefaultValue("")]
        public string? FromEmailAddress { get; set; }

        [DefaultValue("")]
        public string? FromName { get; set; }

        [DefaultValue("")]
        public string? MultiRecipientsEmailAddresses { get; set; }

        [DefaultValue("")] 
        public string? CopiesToEmailAddresses { get; set; }

        [DefaultValue("")] 
        public string? BlindCopiesToEmailAddresses { get; set; }

        /// <summary>
        /// The Subject and Body defaults exist in metadata only, so an omitted Subject or Body
        /// still fails ValidateContract.
        /// </summary>
        [DefaultValue("subject")]
        public string? Subject { get; set; }
        
        [DefaultValue("body")]
        public string? Body { get; set; }

        public List<EmailAttachmentContract> FileAttachments { get; set; }
    }

    /// <summary>
    /// One attachment: a file name plus its content as base64 text, which the endpoints decode
    /// before sending or queueing.
    /// </summary>
    public class EmailAttachmentContract
    {
        [DefaultValue("")]
        public string? FileName { get; set; }

        /// <summary>
        /// Empty content makes both endpoints skip this attachment.
        /// </summary>
        [DefaultValue("")]
        public string? FileDataAsBase64String { get; set; }

    }

}
