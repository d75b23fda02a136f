using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// A journal entry saved through /Admin/Journal shows on the test room's journal page; an edit
/// of an entry the user does not own (here: none by that id) is refused with the service's message.
/// </summary>
public class JournalTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    [Fact]
    public async Task AnAddedEntry_ShowsOnTheJournalPage_AndAnEditOfAnEntryNotOwnedIsRefused()
    {
        var client = await program.SignedInWithTenantAsync();
        var page = await client.GetStringAsync("/Admin/TestRoom/Journal");
        var journalId = Regex.Match(page, "journalId: \"([^\"]+)\"").Groups[1].Value;
        var content = "Called the customer " + Guid.NewGuid().ToString("N");

        var added = await client.PostAsync("/Admin/Journal/Add", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["journalId"] = journalId, ["markdownContent"] = content, ["__RequestVerificationToken"] = StartedProgram.Token(page),
        }));
        var edited = await client.PostAsync("/Admin/Journal/Edit", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["journalId"] = journalId, ["journalEntryId"] = "no-such-entry", ["markdownContent"] = "x", ["__RequestVerificationToken"] = StartedProgram.Token(page),
        }));

        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        Assert.Contains($"data-markdown=\"{content}\"", await client.GetStringAsync("/Admin/TestRoom/Journal"));
        Assert.Equal(HttpStatusCode.BadRequest, edited.StatusCode);
        Assert.Equal("JournalEntry not found or editable", await edited.Content.ReadAsStringAsync());
    }
}
