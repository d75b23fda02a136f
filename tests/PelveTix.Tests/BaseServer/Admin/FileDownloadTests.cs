using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// A stored file is downloaded from the admin area under its own name, shown in the browser
/// when it can be and offered as a download otherwise.
/// </summary>
public class FileDownloadTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    /// <summary>
    /// The program's file storage folder outlives the test, so each run stores under a new name
    /// and removes its files.
    /// </summary>
    private async Task<string> StoreAsync(string fileName, string content)
    {
        using var scope = program.Services.CreateScope();
        var saved = await scope.ServiceProvider.GetRequiredService<FileStorageHandler>().SaveFileAsync(
            new FileStorageParam("TEST_PelveTix_Tenant_TestCompany")
            {
                FileName = fileName, Content = new MemoryStream(Encoding.UTF8.GetBytes(content)), FileStorageType = FileStorageType.AdminHidden
            });
        Assert.True(saved.Errors.Count == 0, string.Join(";", saved.Errors));
        return saved.FileUrl;
    }

    [Fact]
    public async Task TextIsShownInline_JsonIsOfferedAsADownload_EachUnderItsName()
    {
        var client = await program.SignedInWithTenantAsync();

        var run = Guid.NewGuid().ToString("N");

        string[] paths = [await StoreAsync($"Notes-{run}.txt", "hello"), await StoreAsync($"data-{run}.json", "{}")];

        var text = await client.GetAsync("/Admin/FileStorage/GetFile?filePath=" + Uri.EscapeDataString(paths[0]));
        var json = await client.GetAsync("/Admin/FileStorage/GetFile?filePath=" + Uri.EscapeDataString(paths[1]));
        using (var scope = program.Services.CreateScope())
            foreach (var path in paths)
                await scope.ServiceProvider.GetRequiredService<FileStorageHandler>().DeleteFileAsync(path);

        Assert.Equal(HttpStatusCode.OK, text.StatusCode);
        Assert.Equal("hello", await text.Content.ReadAsStringAsync());
        Assert.Equal($"inline; filename=\"notes-{run}.txt\"", text.Content.Headers.ContentDisposition!.ToString());
        Assert.Equal($"attachment; filename=\"data-{run}.json\"", json.Content.Headers.ContentDisposition!.ToString());
    }
}
