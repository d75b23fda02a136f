using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Data.Entities.News;
using PelveTix.Base.Server.Jobs;
using PelveTix.Shared.Core.Services;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// A record's subscribers are notified through the e-mail queue. The news download job
/// stores what the news service serves.
/// </summary>
public class NotificationAndNewsTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    /// <summary>
    /// The same tenant that SignedInWithTenantAsync chooses, so the queue read below sees these
    /// mails.
    /// </summary>
    private const string Tenant = "TEST_PelveTix_Tenant_TestCompany";

    [Fact]
    public async Task Send_QueuesOneMailForEachSubscriber_FromTheShippedNoReplyAddress()
    {
        // The queue listing is an admin page, so the client is signed in with the tenant chosen
        // before it is read.
        var client = await program.SignedInWithTenantAsync();
        using (var scope = program.Services.CreateScope())
        {
            var storage = scope.ServiceProvider.GetRequiredService<IStorage>();
            // Each subscriber needs a user row with an e-mail address, because that address is
            // what the queued mail is sent to.
            storage.Add(new AuthUser { UserId = "SUBSCRIBER_1", Email = "first@example.com" });
            storage.Add(new AuthUser { UserId = "SUBSCRIBER_2", Email = "second@example.com" });
            storage.SaveChanges();
            var subscriptions = scope.ServiceProvider.GetRequiredService<ISubscriptionService>();
            subscriptions.Add("ENTITY_1", "SUBSCRIBER_1", Tenant);
            subscriptions.Add("ENTITY_1", "SUBSCRIBER_2", Tenant);

            // Send runs inside the scope, while the scope's services are still alive.
            subscriptions.Send("Entity changed", "<p>It changed</p>", "ENTITY_1", Tenant);
        }

        using var queue = JsonDocument.Parse(await client.GetStringAsync("/Admin/Email/GetQueueItems"));
        // The fixture's program is shared with other tests, so only mails with this subject are
        // counted.
        var mails = queue.RootElement.GetProperty("data").EnumerateArray()
            .Where(x => x.GetProperty("subject").GetString() == "Entity changed")
            .Select(x => (x.GetProperty("from").GetString(), x.GetProperty("to").GetString())).OrderBy(x => x.Item2);
        // The list is sorted by recipient, so the order in which mails were queued does not
        // matter. The sender is the same for both.
        Assert.Equal([("no-reply@pelvetix.example", "first@example.com"), ("no-reply@pelvetix.example", "second@example.com")], mails);
    }

    [Fact]
    public async Task NewsDownloadJob_StoresTheFeedTheNewsServiceServes()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        await using var newsService = builder.Build();
        newsService.MapPost("/api/newsfeed", () => Results.Json(new
        {
            NewsFeeds = new[] { new { LikeableWebFeedId = "FEED_1", PostId = "POST_1", Caption = "Opening day" } },
            NextStartTick = 7
        }));
        await newsService.StartAsync();
        using var started = new StartedProgram
        {
            ChangeSettings = x =>
            {
                x.NewsSettings.TaskEnabled = true;
                // February 31 never occurs, so the schedule never fires by itself. The job runs
                // only through the explicit Run call below.
                x.NewsSettings.CronSchedulingExpression = "0 0 31 2 0";
                x.NewsSettings.EndPointUrl = newsService.Urls.First();
            }
        };

        using (var scope = started.Services.CreateScope())
        {
            var storage = scope.ServiceProvider.GetRequiredService<IStorage>();
            storage.Add(new NewsDownloadSetting(Tenant) { NewsDownloadSettingId = "NEWS_SETTING_1", Name = "Company news", IsActive = true, ClientName = "base", ClientSecurityKey = "key" });
            storage.SaveChanges();

            // The job is built from this scope's services and runs once, before the scope is
            // disposed.
            ActivatorUtilities.CreateInstance<NewsDownloadJob>(scope.ServiceProvider).Run();
        }

        // A fresh scope reads what the job saved, not the context that wrote it.
        using var read = started.Services.CreateScope();
        var stored = read.ServiceProvider.GetRequiredService<IStorage>();
        var feed = Assert.Single(stored.NewsDownloadFeeds);
        Assert.Equal(("POST_1", "Opening day", Tenant, "NEWS_SETTING_1"), (feed.PostId, feed.Caption, feed.TenantId, feed.NewsDownloadSettingId));
        // The reply's NextStartTick of 7 is stored on the setting for the next download.
        Assert.Equal(7, stored.NewsDownloadSettings.Single().StartTick);
    }
}
