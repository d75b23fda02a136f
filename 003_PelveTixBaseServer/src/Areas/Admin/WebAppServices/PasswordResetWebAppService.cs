/*
 * Runs the in-app password reset flow against the account service, using the application's sync
 * API client: availability check, reset request with a queued email, token validation and the
 * final reset. Request and IsTokenValid first need the feature to be enabled in settings and the
 * account service to report support for the in-app token flow. A disabled feature and a failed or
 * incomplete account result both make Request return NotFound. Reset checks the new password
 * against the local registration password rules before calling the account service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using Microsoft.Extensions.Logging;
using PelveTix.Shared.Server.Services;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Models.Password;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public sealed class PasswordResetWebAppService
{
    private readonly IAccountWebAppService _account;
    private readonly IEmailQueueService _emailQueue;
    private readonly EmailSettings _emailSettings;
    private readonly AppSettings _settings;
    private readonly ApplicationConfig _applicationConfig;
    private readonly IJobManager _jobManager;
    private readonly ILogger<PasswordResetWebAppService> _logger;

    public PasswordResetWebAppService(IAccountWebAppService account, IEmailQueueService emailQueue, EmailSettings emailSettings, AppSettings settings, ApplicationConfig applicationConfig, IJobManager jobManager, ILogger<PasswordResetWebAppService> logger)
    {
        _account = account;
        _emailQueue = emailQueue;
        _emailSettings = emailSettings;
        _settings = settings;
        _applicationConfig = applicationConfig;
        _jobManager = jobManager;
        _logger = logger;
    }

    /// <summary>
    /// ClientId is read from ApplicationConfig again on every access.
    /// </summary>
    private string ClientId => _applicationConfig.GetApplicationSyncApiClient().ClientId;

    public bool IsAvailable()
    {
        if (!_settings.PasswordResetSettings.Enabled) {
            return false;
        }

        var capabilities = _account.GetPasswordResetCapabilities(ClientId);
        // A null capabilities result counts as unsupported, as does any flow type other than
        // InAppToken.
        return capabilities?.IsSupported == true && capabilities.FlowType == PasswordResetFlowType.InAppToken;
    }

    public PasswordResetRequestStatus Request(string userNameOrEmail, string culture, Func<string, string> linkFactory, string subject, string message)
    {
        if (!IsAvailable()) {
            return PasswordResetRequestStatus.NotFound;
        }

        var result = _account.RequestPasswordReset(new RequestPasswordResetModel {
            ClientId = ClientId,
            UserNameOrEmail = userNameOrEmail,
            Culture = culture
        });

        // The request needs success plus a non-blank email and token; if any of these is missing
        // the result is NotFound.
        if (result?.IsSuccess != true || string.IsNullOrWhiteSpace(result.Email) || string.IsNullOrWhiteSpace(result.Token)) {
            return PasswordResetRequestStatus.NotFound;
        }

        var link = linkFactory(result.Token);
        // The message is queued under a fixed tenant id rather than any tenant of the user.
        var queueModel = new EmailQueueModel("PelveTix_Base_Tenant_PelveTixCompany") {
            EmailQueueId = Guid.NewGuid().ToString("N"),
            To = result.Email,
            From = _emailSettings.NoReplyFromAddress,
            FromName = _emailSettings.NoReplyFromName,
            Subject = subject,
            Message = HtmlEncoder.Default.Encode(message) + " " + SharedEmailHelper.ApplyHtmlLink(link)
        };

        var queueResult = _emailQueue.Add(queueModel);
        if (!queueResult.IsValid) {
            _logger.LogWarning("Password reset message could not be queued for user {UserId}. Errors: {Errors}", result.UserId, string.Join("; ", queueResult.Errors));
            // A queue failure is reported as QueueFailed, which callers can tell apart from
            // NotFound.
            return PasswordResetRequestStatus.QueueFailed;
        }

        // With the mail task disabled, the job is not triggered, but the result is still Queued.
        if (!_settings.MailSettings.TaskEnabled) {
            return PasswordResetRequestStatus.Queued;
        }

        try {
            _jobManager.RunJobNow<EmailQueueJob>();
        } catch (Exception ex) {
            _logger.LogWarning(ex, "Password reset message was queued, but the email queue job could not be triggered immediately.");
        }
        return PasswordResetRequestStatus.Queued;
    }

    public bool IsTokenValid(string token)
    {
        if (!IsAvailable()) {
            return false;
        }

        var result = _account.ValidatePasswordResetToken(new ValidatePasswordResetTokenModel {
            ClientId = ClientId,
            Token = token
        });

        // A null result counts as an invalid token.
        return result?.IsValid ?? false;
    }

    /// <summary>
    /// Reset does not check IsAvailable; only the local password rules decide whether the account
    /// service is called.
    /// </summary>
    public ResetPasswordReturnModel Reset(ResetPasswordViewModel model)
    {
        var localErrors = ValidatePassword(model?.NewPassword);
        if (localErrors.Count > 0) {
            var localResult = new ResetPasswordReturnModel();
            localResult.Errors.AddRange(localErrors);
            return localResult;
        }

        return _account.ResetPassword(new ResetPasswordModel {
            ClientId = ClientId,
            Token = model.Token,
            NewPassword = model.NewPassword
        });
    }

    private List<string> ValidatePassword(string? password)
    {
        var errors = new List<string>();
        var settings = _settings.RegisterPublicUserSettings.LocalAccountRegistrationSettings;

        // A null, empty or whitespace-only password returns only the "required" error, without
        // checking the other rules.
        if (string.IsNullOrWhiteSpace(password)) {
            errors.Add("Password is required.");
            return errors;
        }

        // A required length of zero or less turns the length rule off. The non-alphanumeric rule
        // needs at least one character that is neither a letter nor a digit. Example: with length
        // 8, digit and lowercase required, "abc12345" passes. Adding the uppercase rule makes it
        // fail with one general message.
        var meetsRequirements = (settings.PasswordRequiredLength <= 0 || password.Length >= settings.PasswordRequiredLength)
            && (!settings.PasswordRequireDigit || password.Any(char.IsDigit))
            && (!settings.PasswordRequireLowercase || password.Any(char.IsLower))
            && (!settings.PasswordRequireUppercase || password.Any(char.IsUpper))
            && (!settings.PasswordRequireNonAlphanumeric || !password.All(char.IsLetterOrDigit));

        if (!meetsRequirements) {
            errors.Add("Password does not meet the configured requirements.");
        }

        return errors;
    }
}
