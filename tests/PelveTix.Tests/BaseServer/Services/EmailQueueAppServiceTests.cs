using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.Code.Dispatchers;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models.EmailQueue;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// The queue run sends each unsent mail below the retry count; a failing one keeps its
/// error and counts a try.
/// </summary>
public class EmailQueueAppServiceTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    /// <summary>
    /// Throws for the subject "Bad" and records every other mail it sends.
    /// </summary>
    private sealed class Dispatcher : IEmailDispatcher
    {
        public List<string> Sent { get; } = [];

        public void SendEmail(Email email)
        {
            if (email.Subject == "Bad")
            {
                throw new InvalidOperationException("Mailbox unavailable");
            }
            Sent.Add(email.Subject + " to " + email.MultiRecipientsEmailAddresses);
        }
    }

    [Fact]
    public void SendEmailsInQueue_SendsFlagsAndRetriesUntilTheRetryCount()
    {
        using var db = new AdminDb();
        var queue = new EmailQueueService(db.NewContext(), new UtcDateTimeProvider(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext())));
        // Returns the queued mail's id, used later to look up its row.
        string Queue(string subject) => queue.Add(new EmailQueueModel(Acme) { From = "a@example.com", To = "b@example.com", Subject = subject, Message = "Hi" }).EntityId;
        var (good, bad) = (Queue("Good"), Queue("Bad"));
        var dispatcher = new Dispatcher();
        var app = new EmailQueueAppService(db.NewContext(), queue, dispatcher);

        // Three runs with a retry count of 2. Good is sent once and not again. Bad fails twice,
        // then the third run skips it.
        app.SendEmailsInQueue(2);
        app.SendEmailsInQueue(2);
        app.SendEmailsInQueue(2);

        var rows = db.NewContext().EmailQueues.ToDictionary(x => x.EmailQueueId);
        Assert.Equal(["Good to b@example.com"], dispatcher.Sent);
        Assert.NotNull(rows[good].SentDateUtc);
        Assert.Null(rows[bad].SentDateUtc);
        // Two tries, not three: the third run did not try it.
        Assert.Equal(2, rows[bad].Tries);
        // The failing mail keeps the message of its latest exception.
        Assert.Contains("Mailbox unavailable", rows[bad].LatestException);
    }
}
