/*
 * Turns admin form input into email queue records and test sends, and builds the view models for
 * the email admin pages. Add and edit copy a view model into an EmailQueueModel, attach uploaded
 * or pre-read files, and pass the result to the queue service. RunPlay sends one message at once
 * through a dispatcher chosen by mode. After a successful send it can write the entered connection
 * values into the shared EmailSettings object, which BuildAddModel, BuildModeModel and the bulk
 * reset later read. The Blazor wrappers run the synchronous methods and return completed tasks,
 * adding tenant checks the synchronous methods lack.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Editors;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Code.EmailDispatchers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Email;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    /// <summary>
    /// Holds no state of its own beyond the four injected dependencies. _emailSettings is the one
    /// object that RunPlay changes and that other methods read back.
    /// </summary>
    public class EmailWebAppService
    {
        IStorage _storage;
        IEmailQueueService _emailQueueService;
        EmailSettings _emailSettings;
        /// <summary>
        /// Maps an EmailModeType to the IEmailDispatcher that RunPlay uses for an immediate send.
        /// </summary>
        EmailDispatcherFactory _emailDispatcherFactory;

        public EmailWebAppService(
            IStorage storage,
            IEmailQueueService emailQueueService,
            EmailSettings emailSettings,
            EmailDispatcherFactory emailDispatcherFactory
            )
        {
            _storage = storage;
            _emailQueueService = emailQueueService;
            _emailSettings = emailSettings;
            _emailDispatcherFactory = emailDispatcherFactory;
        }

        /// <summary>
        /// Builds a new queue entry for the given tenant and hands it to the queue service.
        /// Attachments from both sources are combined: uploaded form files first, then any
        /// ready-made file models, in the order given. Either source may be null, and then it adds
        /// nothing. The service's ServerResponse is returned unchanged.
        /// </summary>
        public ServerResponse SaveAdd(EmailAddOrEditViewModel model
            , string tenantId
           , IFormFileCollection? formFiles
           , IEnumerable<EmailQueueFileModel>? newEmailQueueFiles = null
           )
        {
            EmailQueueModel emailQueueModel = new EmailQueueModel(tenantId);
            emailQueueModel.From = model.From;
            emailQueueModel.FromName = model.FromName;
            emailQueueModel.To = model.To;
            emailQueueModel.Subject = model.Subject;
            emailQueueModel.Message = model.Body;
            emailQueueModel.BlindCopiesToEmailAddresses = model.Bcc;  // BCC
            emailQueueModel.CopiesToEmailAddresses = model.CC; // CC

            if (formFiles != null)
            {
                foreach (IFormFile formFile in formFiles)
                {
                    // Each upload is buffered whole in memory. ToArray copies the full buffer into
                    // the model's Content, so the file size is bounded by available memory.
                    var memoryStream = new MemoryStream();
                    formFile.CopyTo(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    EmailQueueFileModel emailQueueFileModel = new EmailQueueFileModel();
                    emailQueueFileModel.Content = memoryStream.ToArray();
                    // Path.GetExtension keeps the leading dot, so "report.pdf" gives ".pdf". A
                    // name with no dot gives an empty string.
                    emailQueueFileModel.FileExtension = Path.GetExtension(formFile.FileName);
                    emailQueueFileModel.FileName = formFile.FileName;
                    emailQueueFileModel.ContentType = formFile.ContentType;
                    emailQueueModel.EmailQueueFiles.Add(emailQueueFileModel);
                }
            }

            // Files already read into queue file models (the Blazor page) are new attachments too.
            if (newEmailQueueFiles != null)
            {
                foreach (EmailQueueFileModel emailQueueFile in newEmailQueueFiles)
                {
                    emailQueueModel.EmailQueueFiles.Add(emailQueueFile);
                }
            }

            return _emailQueueService.Add(emailQueueModel);
        }

        /// <summary>
        /// Rebuilds the complete attachment list for an existing queue item before calling Edit.
        /// Kept attachments are reloaded from storage, and new ones come from the uploads and the
        /// ready-made models. This method does not check which tenant owns EmailQueueId.
        /// SaveEditAsync makes that check before it calls here.
        /// </summary>
        public ServerResponse SaveEdit(EmailAddOrEditViewModel model
            , string tenantId
            , IFormFileCollection? formFiles
            , IEnumerable<EmailQueueFileModel>? newEmailQueueFiles = null
           )
        {
            EmailQueueModel emailQueueModel = new EmailQueueModel(tenantId);
            emailQueueModel.EmailQueueId = model.EmailQueueId;
            emailQueueModel.From = model.From;
            emailQueueModel.FromName = model.FromName;
            emailQueueModel.To = model.To;
            emailQueueModel.Subject = model.Subject;
            emailQueueModel.Message = model.Body;
            emailQueueModel.BlindCopiesToEmailAddresses = model.Bcc;  // BCC
            emailQueueModel.CopiesToEmailAddresses = model.CC; // CC

            // Existing attachments
            if (model.ExistingEmailAttachmentIds != null)
            {
                // All stored files of this queue item are loaded once, then filtered in memory
                // against the ids the form kept. Every loaded file's Content is read even if the
                // form dropped it.
                List<EmailQueueFile> emailQueueFiles = _storage.EmailQueueFiles.Where(x => x.EmailQueueId == model.EmailQueueId).ToList();
                // Only ids listed here reach the model passed to Edit. A stored file whose id is
                // missing is left out, and an id with no matching stored file is skipped silently.
                // If the list itself is null, no existing attachment is carried over.
                foreach (string existingEmailAttachmentId in model.ExistingEmailAttachmentIds)
                {
                    EmailQueueFile? emailQueueFile = emailQueueFiles.FirstOrDefault(x => x.EmailQueueFileId == existingEmailAttachmentId);
                    if (emailQueueFile != null)
                    {
                        EmailQueueFileModel emailQueueFileModel = new EmailQueueFileModel();
                        emailQueueFileModel.EmailQueueFileId = emailQueueFile.EmailQueueFileId;
                        emailQueueFileModel.Content = emailQueueFile.Content;
                        emailQueueFileModel.FileExtension = emailQueueFile.FileExtension;
                        emailQueueFileModel.FileName = emailQueueFile.FileName;
                        emailQueueFileModel.ContentType = emailQueueFile.ContentType;
                        emailQueueModel.EmailQueueFiles.Add(emailQueueFileModel);
                    }
                }
            }

            // New attachments
            if (formFiles != null)
            {
                foreach (IFormFile formFile in formFiles)
                {
                    var memoryStream = new MemoryStream();
                    formFile.CopyTo(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    EmailQueueFileModel emailQueueFileModel = new EmailQueueFileModel();
                    emailQueueFileModel.EmailQueueFileId = null; // Means: New
                    emailQueueFileModel.Content = memoryStream.ToArray();
                    emailQueueFileModel.FileExtension = Path.GetExtension(formFile.FileName);
                    emailQueueFileModel.FileName = formFile.FileName;
                    emailQueueFileModel.ContentType = formFile.ContentType;
                    emailQueueModel.EmailQueueFiles.Add(emailQueueFileModel);
                }
            }

            // Blazor callers pass files already read into models. They are appended as given, with
            // whatever EmailQueueFileId they carry.
            if (newEmailQueueFiles != null)
            {
                foreach (EmailQueueFileModel emailQueueFile in newEmailQueueFiles)
                {
                    emailQueueModel.EmailQueueFiles.Add(emailQueueFile);
                }
            }

            return _emailQueueService.Edit(emailQueueModel);
        }

        /// <summary>
        /// Returns null when no queue item has this id. This method does not filter by tenant;
        /// GetEditViewModelAsync applies that filter. The stored Message fills both the editor's
        /// HTML and Body, so the page starts with the two in step.
        /// </summary>
        public EmailAddOrEditViewModel GetEditViewModel(string id)
        {
            EmailAddOrEditViewModel? model = null;

            EmailQueue? emailQueue = _storage.EmailQueues.FirstOrDefault(x => x.EmailQueueId == id);
            if (emailQueue != null)
            {
                model = new EmailAddOrEditViewModel
                {
                    EmailQueueId = id,
                    From = emailQueue.From,
                    FromName = emailQueue.FromName,
                    To = emailQueue.To,
                    Subject = emailQueue.Subject,
                    WysiwygEditor = new WysiwygEditorViewModel
                    {
                        HtmlContent = emailQueue.Message
                    },
                    Body = emailQueue.Message,
                    TenantId = emailQueue.TenantId,
                    ModifiedUtcDate = emailQueue.ModifiedUtc,
                    Bcc = emailQueue.BlindCopiesToEmailAddresses,
                    CC = emailQueue.CopiesToEmailAddresses
                };
                // The lambda names Body as the property behind the editor's HTML content. It is
                // set after construction because it refers to model itself.
                model.WysiwygEditor.SetHtmlContentPropertyName(() => model.Body);

                //Email queue attachments
                ICollection<EmailQueueFile> emailQueueFiles = null;
                // The attachment navigation collection is used when it is populated. Otherwise the
                // files are queried by queue id, so the list is filled either way.
                if (emailQueue.EmailQueueFiles != null)
                {
                    emailQueueFiles = emailQueue.EmailQueueFiles;
                }
                else
                {
                    emailQueueFiles = _storage.EmailQueueFiles.Where(x => x.EmailQueueId == model.EmailQueueId).ToList();
                }

                if (emailQueueFiles != null)
                {
                    foreach (EmailQueueFile emailQueueFile in emailQueueFiles)
                    {
                        // Only file metadata is copied. Content stays in storage, and SaveEdit
                        // reloads it by EmailQueueFileId when the item is saved.
                        var emailAttachmentViewModel = new EmailAttachmentViewModel
                        {
                            EmailQueueFileId = emailQueueFile.EmailQueueFileId,
                            FileName = emailQueueFile.FileName,
                            FileExtension = emailQueueFile.FileExtension,
                            ContentType = emailQueueFile.ContentType
                        };
                        model.ExistingEmailAttachments.Add(emailAttachmentViewModel);
                    }
                }

            }

            return model;
        }


        /// <summary>
        /// Passes paging, sort order, tenant and the retry limit to the queue service unchanged.
        /// maxAttempts defaults to 5 here, separate from the configured
        /// EmailSendQueuedEmailRetryCount.
        /// </summary>
        public ServerResponse<List<EmailQueueListModel>> GetAll(
            int skip
            , int take
            , SortType sort
            , string tenantId
            , int maxAttempts = 5
            )
        {
            return _emailQueueService.GetAll(skip, take, sort, tenantId, maxAttempts);
        }

        public bool DeleteQueueItem(string id)
        {
            return _emailQueueService.Delete(id);
        }

        /// <summary>
        /// Calls the queue service with the id alone. There is no tenant check here;
        /// ResetQueuedEmailAsync adds one.
        /// </summary>
        public void ResetQueuedEmail(string queuedEmailId)
        {
            _emailQueueService.ResetQueuedEmail(queuedEmailId);
        }

        /// <summary>
        /// Uses the given limit, defaulting to 5, and is not limited to one tenant.
        /// ResetAllQueuedEmailErrorsAsync instead picks the tenant's items using the configured
        /// retry count.
        /// </summary>
        public void ResetAllQueuedEmailErrors(int maxAttempts = 5)
        {
            _emailQueueService.ResetAllQueuedEmailErrors(maxAttempts);
        }

        /// <summary>
        /// Sends one message immediately instead of queueing it, using connection values typed into
        /// the form rather than the stored settings. It reports the outcome by filling
        /// model.Message and model.Errors and never throws. Any exception from building or sending
        /// is caught. The same model object is changed and returned, so the page shows it again
        /// with the result.
        /// </summary>
        public EmailPlayViewModel RunPlay(EmailPlayViewModel model, IFormFileCollection? formFiles, IEnumerable<EmailAttachmentModel>? attachments = null)
        {
            DateTime dateTimeUtcNow = DateTime.UtcNow;
            // One minute-precision UTC timestamp is taken up front, so the success text, the error
            // text and the unsupported-mode error all carry the same time.
            string dateTimeUtcNowString = dateTimeUtcNow.ToString("yyyy-MM-dd HH:mm");
            try
            {
                EmailModel emailModel = new EmailModel();
                emailModel.FromEmailAddress = model.From;
                emailModel.FromName = model.FromName;
                emailModel.MultiRecipientsEmailAddresses = model.To;

                emailModel.Subject = model.Subject;
                emailModel.Body = model.Body;

                emailModel.CopiesToEmailAddresses = model.CC; // CC

                emailModel.BlindCopiesToEmailAddresses = model.Bcc; // BCC

                // The editor is recreated when the posted model lacks it, then reset from Body so
                // the redisplayed page shows the HTML that was sent.
                if (model.WysiwygEditor == null)
                {
                    model.WysiwygEditor = new WysiwygEditorViewModel();
                }
                model.WysiwygEditor.SetHtmlContentPropertyName(() => model.Body);
                model.WysiwygEditor.HtmlContent = model.Body;

                if (formFiles != null)
                {
                    foreach (IFormFile formFile in formFiles)
                    {
                        var memoryStream = new MemoryStream();
                        formFile.CopyTo(memoryStream);
                        // Unlike the queue path, the stream itself becomes the attachment. It is
                        // rewound after CopyTo left the position at the end, so the dispatcher
                        // reads from the first byte.
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        emailModel.Attachments.Add(new EmailAttachmentModel()
                        {
                            Stream = memoryStream,
                            FileName = formFile.FileName
                        });
                    }
                }

                if (attachments != null)
                {
                    emailModel.Attachments.AddRange(attachments);
                }

                // Host, password and username are trimmed before use, so stray spaces typed in the
                // form do not reach the dispatcher or the saved settings. Null or empty values are
                // left as they are.
                if (!string.IsNullOrEmpty(model.Host))
                {
                    model.Host = model.Host.Trim();
                }

                if (!string.IsNullOrEmpty(model.CredentialsPassword))
                {
                    model.CredentialsPassword = model.CredentialsPassword.Trim();
                }

                if (!string.IsNullOrEmpty(model.CredentialsUsername))
                {
                    model.CredentialsUsername = model.CredentialsUsername.Trim();
                }

                // Builds a throwaway settings object for this one send. The shared _emailSettings
                // is not touched unless the send below succeeds.
                var emailSettings = new EmailSettings
                {
                    Host = model.Host,
                    Port = model.Port,
                    EmailMode = model.EmailMode,
                    CredentialsPassword = model.CredentialsPassword,
                    CredentialsUsername = model.CredentialsUsername,
                    EnableSsl = model.EnableSsl,
                    NoReplyFromAddress = model.NoReplyFromAddress,
                    NoReplyFromName = model.NoReplyFromName,
                    RegionName = model.RegionName,
                    ExternalTenantId = model.ExternalTenantId,
                    ExternalFromUserId = model.ExternalFromUserId,
                };

                IEmailDispatcher emailDispatcher = _emailDispatcherFactory.GetEmailDispatcher(model.EmailMode);
                // If SendEmail throws, control jumps to the catch block, so the save step below
                // runs only after a successful send.
                emailDispatcher.SendEmail(emailModel, emailSettings);
                model.Message = $"Succeeded to send email using: {model.EmailMode}";

                // Copies into the shared settings object only the fields that the chosen mode
                // uses. Smtp copies host, port and credentials. AWSSES copies credentials and
                // region. MicrosoftGraph copies credentials plus tenant and sender ids. These are
                // in-memory changes to the injected object, visible to later callers holding it,
                // and are not written to any store here.
                if (model.SaveSettingsToMailSettings)
                {
                    // Smtp
                    if (model.EmailMode == EmailModeType.Smtp)
                    {
                        _emailSettings.Port = model.Port;
                        _emailSettings.Host = model.Host;
                        _emailSettings.CredentialsUsername = model.CredentialsUsername;
                        _emailSettings.CredentialsPassword = model.CredentialsPassword;
                        model.Message = $"{model.Message}, mailSettings using Smtp is overrided!";
                    }
                    // AWSSES
                    else if (model.EmailMode == EmailModeType.AWSSES)
                    {
                        _emailSettings.CredentialsUsername = model.CredentialsUsername;
                        _emailSettings.CredentialsPassword = model.CredentialsPassword;
                        _emailSettings.RegionName = model.RegionName;
                        model.Message = $"{model.Message}, mailSettings using AWSSES is overrided!";
                    }
                    // MicrosoftGraph
                    else if (model.EmailMode == EmailModeType.MicrosoftGraph)
                    {
                        _emailSettings.CredentialsUsername = model.CredentialsUsername;
                        _emailSettings.CredentialsPassword = model.CredentialsPassword;
                        _emailSettings.ExternalTenantId = model.ExternalTenantId;
                        _emailSettings.ExternalFromUserId = model.ExternalFromUserId;
                        model.Message = $"{model.Message}, mailSettings using MicrosoftGraph is overrided!";
                    }
                    else if ((model.EmailMode != EmailModeType.mailDropDispatcher) && (model.EmailMode != EmailModeType.Microsoft_AspNetCore_Identity_UI))
                    {
                        model.Errors.Add($"Email Mode Type: {model.EmailMode} not supported to override mail settings, date: {dateTimeUtcNowString}!");
                    }
                }

                // For an Smtp save the final text reads "Succeeded to send email using: Smtp,
                // mailSettings using Smtp is overrided!, date: " followed by the timestamp and
                // "!".
                model.Message = model.Message + ", date: " + dateTimeUtcNowString + "!";
            }
            catch (Exception ex)
            {
                // Collects the exception message and one level of inner exception message. Deeper
                // inner exceptions are not reported.
                model.Errors.Add(ex.Message);
                if (ex.InnerException != null)
                {
                    model.Errors.Add(ex.InnerException.Message);
                }
                model.Message = $"Failed to send email using: {model.EmailMode}, date: {dateTimeUtcNowString}!";
                if (model.SaveSettingsToMailSettings)
                {
                    model.Errors.Add($"No mail settings to memory are saved since send is failed!");
                }
            }
            return model;
        }

        /// <summary>
        /// Prefills the compose form so a test message goes from the signed-in user to the same
        /// user. It looks the user's email up in AuthUsers by the claim's user id. When that gives
        /// no address, the configured no-reply address and name replace both the sender and the
        /// display name. Body is left unset; only the editor's HTML gets the sample headings.
        /// </summary>
        public EmailAddOrEditViewModel BuildAddModel(string tenantId, ClaimsPrincipal claimPrincipalUser)
        {
            string userId = claimPrincipalUser.UserId();
            string displayName = claimPrincipalUser.DisplayName();

            AuthUser? authUser = _storage.AuthUsers.FirstOrDefault(x => x.UserId == userId);

            string fromAddress = string.Empty;
            if (authUser != null && !string.IsNullOrEmpty(authUser.Email))
            {
                fromAddress = authUser.Email;
            }

            // Covers both a missing AuthUser row and a row with an empty Email. If
            // NoReplyFromAddress is also empty, From and To stay empty.
            if (string.IsNullOrEmpty(fromAddress))
            {
                fromAddress = _emailSettings.NoReplyFromAddress;
                displayName = _emailSettings.NoReplyFromName;
            }

            EmailAddOrEditViewModel model = new EmailAddOrEditViewModel
            {
                TenantId = tenantId,
                From = fromAddress,
                FromName = displayName,
                To = fromAddress,
                Subject = "Test",
                WysiwygEditor = new WysiwygEditorViewModel
                {
                    HtmlContent = "<h1>heading1</h1><h2>heading2</h2>"
                },
                Bcc = null,
                CC = null
            };
            model.WysiwygEditor.SetHtmlContentPropertyName(() => model.Body);

            return model;
        }

        /// <summary>
        /// Takes a snapshot of the current shared settings. After a RunPlay that saved settings,
        /// this shows the overridden values.
        /// </summary>
        public EmailModeViewModel BuildModeModel()
        {
            var emailModeViewModel = new EmailModeViewModel()
            {
                EmailMode = _emailSettings.EmailMode,
                UseDefaultCredentials = _emailSettings.UseDefaultCredentials,
                EnableSsl = _emailSettings.EnableSsl,
                CredentialsUsername = _emailSettings.CredentialsUsername,
                CredentialsPassword = _emailSettings.CredentialsPassword,
                EmailSendQueuedEmailRetryCount = _emailSettings.EmailSendQueuedEmailRetryCount,
                NoReplyFromAddress = _emailSettings.NoReplyFromAddress,
                NoReplyFromName = _emailSettings.NoReplyFromName,
                Host = _emailSettings.Host,
                Port = _emailSettings.Port,
                RegionName = _emailSettings.RegionName,
                ExternalTenantId = _emailSettings.ExternalTenantId,
                ExternalFromUserId = _emailSettings.ExternalFromUserId,
            };
            return emailModeViewModel;
        }

        /// <summary>
        /// Combines the compose defaults from BuildAddModel with the connection values from
        /// BuildModeModel. EmailMode comes from the caller's argument, not from the stored
        /// settings, so a page can preset a mode other than the configured one.
        /// </summary>
        public EmailPlayViewModel BuildPlayModel(string tenantId, ClaimsPrincipal claimPrincipalUser, EmailModeType emailModeType)
        {
            EmailPlayViewModel emailPlayViewModel = new EmailPlayViewModel();
            EmailAddOrEditViewModel emailAddModel = BuildAddModel(tenantId, claimPrincipalUser);
            emailPlayViewModel.From = emailAddModel.From;
            emailPlayViewModel.FromName = emailAddModel.FromName;
            emailPlayViewModel.To = emailAddModel.To;
            emailPlayViewModel.Subject = emailAddModel.Subject;
            // The editor object is shared with the throwaway add model. Its property binding still
            // names that add model's Body, until RunPlay sets it again on the play model.
            emailPlayViewModel.WysiwygEditor = emailAddModel.WysiwygEditor;
            emailPlayViewModel.Bcc = null;
            emailPlayViewModel.CC = null;

            EmailModeViewModel emailModeModel = BuildModeModel();
            emailPlayViewModel.EmailMode = emailModeType;
            emailPlayViewModel.UseDefaultCredentials = emailModeModel.UseDefaultCredentials;
            emailPlayViewModel.EnableSsl = emailModeModel.EnableSsl;
            emailPlayViewModel.CredentialsUsername = emailModeModel.CredentialsUsername;
            emailPlayViewModel.CredentialsPassword = emailModeModel.CredentialsPassword;
            emailPlayViewModel.EmailSendQueuedEmailRetryCount = emailModeModel.EmailSendQueuedEmailRetryCount;
            emailPlayViewModel.NoReplyFromAddress = emailModeModel.NoReplyFromAddress;
            emailPlayViewModel.NoReplyFromName = emailModeModel.NoReplyFromName;
            emailPlayViewModel.Host = emailModeModel.Host;
            emailPlayViewModel.Port = emailModeModel.Port;
            emailPlayViewModel.RegionName = emailModeModel.RegionName;
            emailPlayViewModel.ExternalTenantId = emailModeModel.ExternalTenantId;
            emailPlayViewModel.ExternalFromUserId = emailModeModel.ExternalFromUserId;

            return emailPlayViewModel;
        }

        #region Blazor pages

        /// <summary>
        /// Like the other Blazor wrappers, it runs the synchronous method on the calling thread and
        /// wraps the result in an already completed task.
        /// </summary>
        public Task<EmailAddOrEditViewModel> BuildAddModelAsync(string tenantId, ClaimsPrincipal claimPrincipalUser)
        {
            return Task.FromResult(BuildAddModel(tenantId, claimPrincipalUser));
        }

        public Task<EmailPlayViewModel> BuildPlayModelAsync(string tenantId, ClaimsPrincipal claimPrincipalUser, EmailModeType emailModeType)
        {
            return Task.FromResult(BuildPlayModel(tenantId, claimPrincipalUser, emailModeType));
        }

        /// <summary>
        /// No form uploads exist on this path, so attachments come only from the given models. A
        /// null here means no attachments at all.
        /// </summary>
        public Task<EmailPlayViewModel> RunPlayAsync(EmailPlayViewModel model, IEnumerable<EmailAttachmentModel> attachments)
        {
            return Task.FromResult(RunPlay(model, null, attachments));
        }

        public Task<ServerResponse> SaveAddAsync(EmailAddOrEditViewModel model, string tenantId, IEnumerable<EmailQueueFileModel> emailQueueFiles)
        {
            return Task.FromResult(SaveAdd(model, tenantId, null, emailQueueFiles));
        }

        /// <summary>
        /// A queue item of another tenant is not edited.
        /// </summary>
        public Task<ServerResponse> SaveEditAsync(EmailAddOrEditViewModel model, string tenantId, IEnumerable<EmailQueueFileModel> emailQueueFiles)
        {
            // An empty id, an item of another tenant and a soft-deleted item all give the same
            // "not found" error, so the caller cannot tell them apart.
            if (!IsTenantQueueItem(model.EmailQueueId, tenantId))
            {
                var response = new ServerResponse();
                response.Errors.Add($"Email queue item {model.EmailQueueId} not found!");
                return Task.FromResult(response);
            }

            return Task.FromResult(SaveEdit(model, tenantId, null, emailQueueFiles));
        }

        /// <summary>
        /// Null when no queue item of the tenant has this id.
        /// </summary>
        public Task<EmailAddOrEditViewModel?> GetEditViewModelAsync(string id, string tenantId)
        {
            EmailAddOrEditViewModel? model = GetEditViewModel(id);
            // GetEditViewModel does not filter by tenant, so ownership is checked afterwards on
            // the loaded model's TenantId. Soft-deleted items are not excluded here, unlike in
            // IsTenantQueueItem.
            return Task.FromResult(model != null && model.TenantId == tenantId ? model : null);
        }

        /// <summary>
        /// The tenant's queue, newest first, with the count per status and the number of messages
        /// created per day.
        /// </summary>
        public Task<EmailQueueListViewModel> GetQueueListViewModelAsync(string tenantId, int maxAttempts)
        {
            // Skip and take of 0 are passed through; how the service treats them is its own rule.
            // A failed call with null Data becomes an empty list, so all counts come out 0 while
            // the errors are still passed on.
            ServerResponse<List<EmailQueueListModel>> response = GetAll(0, 0, SortType.Descending, tenantId, maxAttempts);
            List<EmailQueueListModel> items = response.Data ?? new List<EmailQueueListModel>();

            // Groups by calendar day of CreatedUtc and sorts ascending, oldest first, though the
            // rows themselves are newest first. For example, items created on three days with 2, 5
            // and 1 messages give three points in date order. The peak is 5, and the range text is
            // the first and last labels joined by " - ".
            List<EmailCreationTrendPoint> trendPoints = items
                .GroupBy(x => x.CreatedUtc.Date)
                .OrderBy(x => x.Key)
                .Select(x => new EmailCreationTrendPoint(x.Key.ToString("yyyy-MM-dd"), x.Count()))
                .ToList();

            return Task.FromResult(new EmailQueueListViewModel
            {
                Items = items,
                Errors = response.Errors.ToList(),
                TotalQueueCount = items.Count,
                PendingQueueCount = items.Count(x => x.EmailQueueMode == EmailQueueModeType.NotSent),
                WarningQueueCount = items.Count(x => x.EmailQueueMode == EmailQueueModeType.Warning),
                ErrorQueueCount = items.Count(x => x.EmailQueueMode == EmailQueueModeType.Error),
                SentQueueCount = items.Count(x => x.EmailQueueMode == EmailQueueModeType.Sent),
                EmailCreationTrendPoints = trendPoints,
                EmailCreationTrendItemCount = items.Count,
                EmailCreationTrendPeakCount = trendPoints.Count == 0 ? 0 : trendPoints.Max(x => x.Count),
                EmailCreationTrendRangeText = trendPoints.Count == 0
                    ? "-"
                    : trendPoints.Count == 1 ? trendPoints[0].Label : $"{trendPoints[0].Label} - {trendPoints[^1].Label}",
            });
        }

        /// <summary>
        /// False when no queue item of the tenant has this id.
        /// </summary>
        public Task<bool> DeleteQueueItemAsync(string id, string tenantId)
        {
            // The && means Delete is called only when the item belongs to the tenant and is not
            // soft-deleted. Otherwise false is returned and nothing is deleted.
            return Task.FromResult(IsTenantQueueItem(id, tenantId) && DeleteQueueItem(id));
        }

        /// <summary>
        /// Returns false without resetting when the id is empty, belongs to another tenant or is
        /// soft-deleted. Otherwise it returns true once the queue service call returns.
        /// </summary>
        public Task<bool> ResetQueuedEmailAsync(string queuedEmailId, string tenantId)
        {
            if (!IsTenantQueueItem(queuedEmailId, tenantId))
            {
                return Task.FromResult(false);
            }

            ResetQueuedEmail(queuedEmailId);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Resets the tenant's messages that reached the configured retry count without being sent.
        /// </summary>
        public Task ResetAllQueuedEmailErrorsAsync(string tenantId)
        {
            int maxAttempts = _emailSettings.EmailSendQueuedEmailRetryCount;
            // Selects the tenant's items that are not deleted, not yet sent and tried at least
            // EmailSendQueuedEmailRetryCount times. With a count of 3, an unsent item with 3 tries
            // is reset and one with 2 is not. The ids are collected into a list first, so every
            // reset runs after the query has finished.
            List<string> ids = _storage.EmailQueues
                .Where(x => x.TenantId == tenantId && x.DeletedUtc == null && x.SentDateUtc == null && x.Tries >= maxAttempts)
                .Select(x => x.EmailQueueId)
                .ToList();

            foreach (string id in ids)
            {
                ResetQueuedEmail(id);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// An empty or null id is rejected before storage is queried. Soft-deleted items count as
        /// absent, so the tenant-checked methods treat them as not found.
        /// </summary>
        private bool IsTenantQueueItem(string? emailQueueId, string tenantId)
        {
            return !string.IsNullOrEmpty(emailQueueId)
                && _storage.EmailQueues.Any(x => x.EmailQueueId == emailQueueId && x.TenantId == tenantId && x.DeletedUtc == null);
        }

        /// <summary>
        /// The email queue page: its rows, status counts and creation trend.
        /// </summary>
        public class EmailQueueListViewModel
        {
            /// <summary>
            /// Defaults are empty lists and "-", so a page can render a model that was never filled
            /// without meeting nulls.
            /// </summary>
            public IReadOnlyList<EmailQueueListModel> Items { get; set; } = new List<EmailQueueListModel>();
            public IReadOnlyList<string> Errors { get; set; } = new List<string>();
            public int TotalQueueCount { get; set; }
            public int PendingQueueCount { get; set; }
            public int WarningQueueCount { get; set; }
            public int ErrorQueueCount { get; set; }
            public int SentQueueCount { get; set; }
            public IReadOnlyList<EmailCreationTrendPoint> EmailCreationTrendPoints { get; set; } = new List<EmailCreationTrendPoint>();
            /// <summary>
            /// Set to the same value as TotalQueueCount: the number of items the trend was built
            /// from.
            /// </summary>
            public int EmailCreationTrendItemCount { get; set; }
            /// <summary>
            /// The largest single-day count among the trend points, or 0 when there are none.
            /// </summary>
            public int EmailCreationTrendPeakCount { get; set; }
            public string EmailCreationTrendRangeText { get; set; } = "-";
        }

        /// <summary>
        /// Messages created on one day (Label is the date).
        /// </summary>
        public record EmailCreationTrendPoint(string Label, int Count);

        #endregion
    }
}
