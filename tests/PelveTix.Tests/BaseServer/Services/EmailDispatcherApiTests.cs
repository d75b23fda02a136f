using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Code.EmailDispatchers;
using PelveTix.Base.Server.Controllers;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Types;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// A Basic-auth client sends an e-mail through the configured dispatcher or queues it in its
/// own tenant; an incomplete e-mail is refused with its errors.
/// </summary>
public class EmailDispatcherApiTests
{
    [Fact]
    public void SendDirectlyAndQueue_UseTheClientsTenant_AndRefuseAMailWithoutSubject()
    {
        using var db = new AdminDb();
        var storage = db.NewContext();
        var clients = new ApiBasicAuthTenantClientWebAppService(storage, new ApiBasicAuthTenantClientService(storage, new UtcDateTimeProvider()));
        clients.Add(new AddApiBasicAuthTenantClientViewModel
        {
            ApiBasicAuthTenantClientName = "Shop", ApiBasicAuthTenantClientUsername = "shop", ApiBasicAuthTenantClientPassword = "pw",
            ApiBasicAuthTenantClientClientId = "c1", EntityId = "E1", EntityName = "Order"
        }, "T1");
        // Log mode with only a log dispatcher registered, so sending reaches no mail server.
        var settings = new EmailSettings { EmailMode = EmailModeType.Log };
        var queue = new EmailQueueService(db.NewContext(), new UtcDateTimeProvider(), new BaseIdHelper(new FriendlyIdCounterService(db.NewContext())));
        var http = new DefaultHttpContext();
        // The client's Basic credentials pick its tenant; the mail itself names none.
        http.Request.Headers.Authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("shop:pw"));
        var api = new EmailDispatcherApiController(new EmailDispatcherFactory([new LogEmailDispatcher(NullLogger<LogEmailDispatcher>.Instance)], settings),
            NullLogger<EmailDispatcherApiController>.Instance, clients, queue) { ControllerContext = new ControllerContext { HttpContext = http } };
        // Two recipients separated by ";" and one attachment sent as Base64.
        EmailSendWebContract Mail(string subject) => new()
        {
            FromEmailAddress = "shop@example.com", MultiRecipientsEmailAddresses = "a@example.com;b@example.com", Subject = subject, Body = "<p>Order sent</p>",
            FileAttachments = [new() { FileName = "order.txt", FileDataAsBase64String = Convert.ToBase64String([1, 2]) }]
        };

        Assert.NotNull(api.SendEmailDirectly(Mail("Sent")).Value);
        // An empty subject is refused with a bad request whose text lists the errors.
        var refused = Assert.IsType<BadRequestObjectResult>(api.SendEmailDirectly(Mail("")).Result);
        Assert.Contains("Subject is empty!", (string)refused.Value!);
        Assert.NotNull(api.AddSendEmailToQueue(Mail("Queued")).Value);

        // Only the queued mail makes a row; neither sending directly nor a refused mail queues
        // anything.
        var queued = Assert.Single(db.NewContext().EmailQueues);
        // The tenant comes from the client, and To keeps the ";"-separated list as sent.
        Assert.Equal(("T1", "Queued", "a@example.com;b@example.com"), (queued.TenantId, queued.Subject, queued.To));
        // The attachment is stored as one queue file.
        Assert.Single(db.NewContext().EmailQueueFiles);
    }
}
