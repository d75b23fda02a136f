/*
 * Manages email verification tokens for the configured auth mode: issuing a token through a queued
 * email, confirming a token, and retiring old tokens. Only the SHA-256 hex hash of each token is
 * stored; the plain token exists only long enough to build the link. Send retires the user's
 * unconsumed tokens, adds a new one that lives LifetimeHours, and queues the email, undoing those
 * storage changes if queuing fails. Confirm finds a token by its hash, sets the user's confirmed
 * flag through IAuthEmailUserService, and only then consumes the token. Every token query also
 * filters on AuthMode, so a token stored under one mode is not matched under another.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Logging;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Server.Jobs;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public sealed class EmailVerificationService
{
    /// <summary>
    /// Example: a token created at 10:00 UTC expires at 10:00 UTC the next day. Confirm requires
    /// ExpiresUtc to be strictly later than the current time.
    /// </summary>
    private const int LifetimeHours = 24;

    private readonly IStorage _storage;
    private readonly IEmailQueueService _emailQueue;
    private readonly EmailSettings _emailSettings;
    private readonly AppSettings _settings;
    private readonly IJobManager _jobManager;
    private readonly ILogger<EmailVerificationService> _logger;
    private readonly IAuthEmailUserService _authEmailUserService;

    public EmailVerificationService(IStorage storage, IEmailQueueService emailQueue, EmailSettings emailSettings, AppSettings settings, IJobManager jobManager, ILogger<EmailVerificationService> logger, IAuthEmailUserService authEmailUserService)
    {
        _storage = storage;
        _emailQueue = emailQueue;
        _emailSettings = emailSettings;
        _settings = settings;
        _jobManager = jobManager;
        _logger = logger;
        _authEmailUserService = authEmailUserService;
    }

    /// <summary>
    /// When no AuthSettings are configured this is the empty string, and tokens are stored and
    /// matched under that empty mode.
    /// </summary>
    private string AuthMode => _settings.AuthSettings?.Mode ?? string.Empty;

    public bool IsUnconfirmed(string username)
    {
        return _authEmailUserService.IsUnconfirmed(username);
    }

    /// <summary>
    /// Marks the user unconfirmed and returns the service's result. Stale tokens are retired only
    /// when GetEmailUser finds the user, but the unconfirm call runs either way.
    /// </summary>
    public bool Prepare(string username)
    {
        // Unused links sent to an address the user no longer has are retired, so they cannot
        // confirm the current one.
        var user = _authEmailUserService.GetEmailUser(username);
        if (user != null) {
            var now = DateTime.UtcNow;
            // Tokens issued to the user's current address stay usable; only those recorded with a
            // different Email are consumed.
            var staleTokens = _storage.EmailVerificationTokens.Where(x => x.UserId == user.UserId && x.AuthMode == AuthMode && x.ConsumedUtc == null && x.Email != user.Email).ToList();
            foreach (var staleToken in staleTokens) {
                staleToken.ConsumedUtc = now;
            }
            _storage.SaveChanges();
        }
        return _authEmailUserService.SetEmailConfirmedByUserName(username, false);
    }

    /// <summary>
    /// Returns false for a token that is unknown, expired, already consumed or stored under another
    /// mode. It also returns false when the user update fails, and in that case the token stays
    /// unconsumed and can be used again. A null token is hashed as the empty string.
    /// </summary>
    public bool Confirm(string token)
    {
        var tokenHash = Hash(token);
        var now = DateTime.UtcNow;
        var record = _storage.EmailVerificationTokens.FirstOrDefault(x => x.TokenHash == tokenHash && x.AuthMode == AuthMode && x.ConsumedUtc == null && x.ExpiresUtc > now);
        if (record == null) {
            return false;
        }

        var updated = _authEmailUserService.SetEmailConfirmedByUserId(record.UserId, true);
        if (!updated) {
            return false;
        }

        // The token is consumed only after the user update has succeeded.
        record.ConsumedUtc = now;
        _storage.SaveChanges();
        return true;
    }

    /// <summary>
    /// Returns false without touching storage when the user is missing, has no email, or is already
    /// confirmed. linkFactory receives the plain token and must put it into the link it returns.
    /// </summary>
    public bool Send(string username, string culture, Func<string, string> linkFactory)
    {
        var user = _authEmailUserService.GetEmailUser(username);
        if (user == null || string.IsNullOrWhiteSpace(user.Email) || user.EmailConfirmed) {
            return false;
        }

        var now = DateTime.UtcNow;
        // Every earlier unconsumed token for this user and mode is retired, whatever its email, so
        // after a successful send only the new token is live.
        var oldTokens = _storage.EmailVerificationTokens.Where(x => x.UserId == user.UserId && x.AuthMode == AuthMode && x.ConsumedUtc == null).ToList();
        foreach (var oldToken in oldTokens) {
            oldToken.ConsumedUtc = now;
        }

        // 32 random bytes encode to 44 Base64 characters ending in one '=' pad. Swapping '+' and
        // '/' for '-' and '_' and trimming the pad gives a 43-character URL-safe token.
        var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).Replace('+', '-').Replace('/', '_').TrimEnd('=');
        var record = new EmailVerificationToken {
            EmailVerificationTokenId = Guid.NewGuid().ToString("N"),
            UserId = user.UserId,
            AuthMode = AuthMode,
            Email = user.Email,
            TokenHash = Hash(token),
            Culture = string.IsNullOrWhiteSpace(culture) ? CultureInfo.InvariantCulture.Name : culture,
            CreatedUtc = now,
            ExpiresUtc = now.AddHours(LifetimeHours)
        };
        _storage.Add(record);

        // A user without a tenant falls back to a fixed tenant id for the queue entry.
        var tenantId = user.TenantId ?? "PelveTix_Base_Tenant_PelveTixCompany";
        var link = linkFactory(token);
        var queueModel = new EmailQueueModel(tenantId) {
            EmailQueueId = Guid.NewGuid().ToString("N"),
            To = user.Email,
            From = _emailSettings.NoReplyFromAddress,
            FromName = _emailSettings.NoReplyFromName,
            Subject = "Verify your email address",
            Message = "Please verify your email address by opening this link: " + SharedEmailHelper.ApplyHtmlLink(link)
        };

        var queueResult = _emailQueue.Add(queueModel);
        if (!queueResult.IsValid) {
            _logger.LogWarning("Email verification message could not be queued for user {UserId}. Errors: {Errors}", user.UserId, string.Join("; ", queueResult.Errors));
            // Rollback: the new record is deleted and the earlier tokens are reopened before
            // saving, so a failed send leaves previously sent links working.
            _storage.Delete(record);
            foreach (var oldToken in oldTokens) {
                oldToken.ConsumedUtc = null;
            }
            _storage.SaveChanges();
            return false;
        }

        _storage.SaveChanges();
        // The job is triggered only when the mail task is enabled. A failed trigger is only
        // logged; the message stays queued and the method still returns true.
        if (_settings.MailSettings.TaskEnabled) {
            try {
                _jobManager.RunJobNow<EmailQueueJob>();
            } catch (Exception ex) {
                _logger.LogWarning(ex, "Email verification message was queued, but the email queue job could not be triggered immediately.");
            }
        }
        return true;
    }

    /// <summary>
    /// Produces the uppercase hex form of SHA-256 over the UTF-8 bytes, always 64 characters, which
    /// is the form stored in TokenHash.
    /// </summary>
    private static string Hash(string value)
    {
        var bytes = Encoding.UTF8.GetBytes(value ?? "");
        var hash = SHA256.HashData(bytes);
        return Convert.ToHexString(hash);
    }
}
