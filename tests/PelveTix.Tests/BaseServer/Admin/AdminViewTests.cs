using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Testing;
using PelveTix.Base.Server.Areas.Admin.Controllers;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The admin MVC screens of the running program find their views: every GET action that takes no
/// argument, and the forms (system configuration, API clients, email, GraphiQL), each refusing a
/// wrong input on the form itself.
/// </summary>
public class AdminViewTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    /// <summary>
    /// /Admin/{controller}/{action} of each public action without parameters that answers GET, as
    /// MVC names it (ActionName, or the method name without its Async suffix).
    /// </summary>
    private static IEnumerable<string> AdminGetActionsWithoutArguments() =>
        typeof(SystemConfigurationController).Assembly.GetTypes()
            .Where(x => typeof(Controller).IsAssignableFrom(x) && !x.IsAbstract && x.GetCustomAttribute<AreaAttribute>()?.RouteValue == "Admin")
            .SelectMany(controller => controller.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x => !x.IsSpecialName && x.GetParameters().Length == 0 && !x.IsDefined(typeof(NonActionAttribute))
                    && x.GetCustomAttributes<HttpMethodAttribute>().All(a => a.HttpMethods.Contains("GET")))
                .Select(x => $"/Admin/{controller.Name[..^"Controller".Length]}/{x.GetCustomAttribute<ActionNameAttribute>()?.Name ?? Regex.Replace(x.Name, "Async$", "")}"))
            .Distinct();

    [Fact]
    public async Task EveryAdminGetActionWithoutArguments_FindsItsView()
    {
        var missing = new List<string>();
        foreach (var path in AdminGetActionsWithoutArguments())
        {
            // A fresh sign-in each: some of these actions sign the user out.
            var response = await (await program.SignedInWithTenantAsync()).GetAsync(path);
            var body = await response.Content.ReadAsStringAsync();
            if (response.StatusCode == HttpStatusCode.InternalServerError && Regex.IsMatch(body, "The view '[^']*' was not found"))
            {
                missing.Add(path);
            }
        }

        Assert.Contains("/Admin/SystemConfiguration/BundleInfo", AdminGetActionsWithoutArguments());
        Assert.Empty(missing);
    }

    /// <summary>
    /// Posts the fields to the form's own action on the page, and returns the page it answers.
    /// </summary>
    private static async Task<string> PostFormAsync(HttpClient client, string formPage, Dictionary<string, string> fields)
    {
        var page = await client.GetStringAsync(formPage);
        var action = WebUtility.HtmlDecode(Regex.Match(page, "<form[^>]* action=\"([^\"]+)\"").Groups[1].Value);
        var response = await client.PostAsync(action, new FormUrlEncodedContent(fields));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task TheNewForms_ShowTheMistakeTheyRefuse()
    {
        var client = await program.SignedInWithTenantAsync();

        Assert.Contains("Description is required", await PostFormAsync(client, "/Admin/SystemConfiguration/AddAllowedTenant",
            new() { ["TenantId"] = "ZZ_PelveTix_Tenant_Zeta", ["Description"] = "" }));
        Assert.Contains("TenantId must be of four parts", await PostFormAsync(client, "/Admin/SystemConfiguration/EditAllowedTenant?id=TEST_PelveTix_Tenant_TestCompany",
            new() { ["OldTenantId"] = "TEST_PelveTix_Tenant_TestCompany", ["TenantId"] = "no tenant id", ["Description"] = "Test" }));
        Assert.Contains("Custom field id is required", await PostFormAsync(client, "/Admin/SystemConfiguration/AddAuthSyncCustomField",
            new() { ["CustomFieldId"] = "", ["Description"] = "Phone" }));
        Assert.Contains("Password is required", await PostFormAsync(client, "/Admin/ApiBasicAuthTenantClient/Add",
            new() { ["ApiBasicAuthTenantClientName"] = "Shop", ["ApiBasicAuthTenantClientUsername"] = "shop" }));
        Assert.Contains("To is required", await PostFormAsync(client, "/Admin/Email/Add",
            new() { ["From"] = "a@example.com", ["To"] = "", ["Subject"] = "Hi", ["Body"] = "<p>Hi</p>" }));
        Assert.Contains("Body is required", await PostFormAsync(client, "/Admin/Email/Play",
            new() { ["From"] = "a@example.com", ["To"] = "b@example.com", ["Subject"] = "Hi", ["Body"] = "", ["EmailMode"] = "3" }));

        // A good mail is queued; its edit refuses an empty subject.
        var added = await client.PostAsync("/Admin/Email/SaveAdd", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["From"] = "a@example.com", ["To"] = "b@example.com", ["Subject"] = "Hi", ["Body"] = "<p>Hi</p>",
        }));
        Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
        var emailQueueId = Regex.Match(await client.GetStringAsync("/Admin/Email/GetQueueItems"), "\"emailQueueId\":\"([^\"]+)\"").Groups[1].Value;
        Assert.Contains("Subject is required", await PostFormAsync(client, "/Admin/Email/Edit?id=" + emailQueueId,
            new() { ["EmailQueueId"] = emailQueueId, ["From"] = "a@example.com", ["To"] = "b@example.com", ["Subject"] = "", ["Body"] = "<p>Hi</p>" }));

        // GraphiQL posts its query as JSON to /graphql and shows the answer, errors included.
        Assert.Contains("<textarea name=\"query\"", await client.GetStringAsync("/GraphiQL"));
        var answer = await client.PostAsync("/graphql", new StringContent("{\"query\":\"{ noSuchField }\"}", Encoding.UTF8, "application/json"));
        Assert.Contains("noSuchField", await answer.Content.ReadAsStringAsync());
    }
}
