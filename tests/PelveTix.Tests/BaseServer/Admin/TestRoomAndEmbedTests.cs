using System.Net;
using System.Security.Claims;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Base.Core.Services.FileStorage;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.Cryption;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Tests.BaseServer.Start;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// The test room's file and custom field pages in a test tenant, the embedded
/// journal without a sign-in, and revealing an encrypted value.
/// </summary>
public class TestRoomAndEmbedTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private const string Tenant = "TEST_PelveTix_Tenant_TestCompany";

    private static string Hidden(string page, string name) => Regex.Match(page, $"name=\"{Regex.Escape(name)}\" value=\"([^\"]*)\"").Groups[1].Value;

    [Fact]
    public async Task TheTestRoomPagesOpen_AndAFileUploadedForAnEntityIsListedInItsAttachmentPanel()
    {
        var client = await program.SignedInWithTenantAsync();
        foreach (var page in new[] { "CustomFields", "CustomFieldsShow", "FileAttachmentComponent", "ShowFileAttachment", "FileDropZone" })
        {
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/TestRoom/" + page)).StatusCode);
        }

        var dropZone = await client.GetStringAsync("/Admin/TestRoom/FileDropZone");
        var (entityId, transformationId) = (Hidden(dropZone, "EntityId"), Hidden(dropZone, "FileTransformationId"));
        var fileName = $"photo-{Guid.NewGuid():N}.png";
        using var png = new MemoryStream();
        using (var image = new Image<Rgba32>(40, 30)) image.SaveAsPng(png);
        using var upload = new MultipartFormDataContent
        {
            { new StringContent(Tenant), "TenantId" }, { new StringContent(entityId), "EntityId" },
            { new StringContent(transformationId), "FileTransformationId" }, { new StringContent("Public"), "FileStorageType" },
            { new ByteArrayContent(png.ToArray()), "file", fileName },
            // Cleaning up before adding removes the entity's older files, not those of this batch.
            { new StringContent("true"), "EntityFilesCleanupBeforeAdd" }, { new ByteArrayContent(png.ToArray()), "file", "second-" + fileName },
        };

        var uploaded = await client.PostAsync("/Admin/FileStorage/SaveDropZoneFiles", upload);
        var panel = await client.GetStringAsync("/Admin/FileStorage/FileAttachmentInvoke?entityId=" + entityId +
            "&customFieldEntityId=" + SharedAppConfigDefinition.CustomFieldEntityTestCategoryDefinition.CustomFieldEntityDefinitionId);
        var embedded = await client.GetStringAsync("/Admin/Embed/FileAttachment?data=" + Uri.EscapeDataString(JsonSerializer.Serialize(new Dictionary<string, string>
        {
            ["TenantId"] = Tenant, ["EntityId"] = entityId, ["CustomFieldEntityId"] = SharedAppConfigDefinition.CustomFieldEntityTestCategoryDefinition.CustomFieldEntityDefinitionId,
            ["Token"] = JWTHelper.CreateUserJWT([new Claim("userid", SharedAuthTestDataHelper.UserId_SuperAdmin), new Claim("tid", Tenant)], 5),
        })));
        var embeddedLink = WebUtility.HtmlDecode(Regex.Match(embedded, $"href=\"([^\"]*)\"[^>]*>{Regex.Escape(fileName)}</a>").Groups[1].Value);
        var embeddedFile = await client.GetAsync(new Uri(new Uri("http://localhost"), embeddedLink).PathAndQuery);
        await client.PostAsync("/Admin/FileStorage/DeleteFilesByEntityId", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["entityId"] = entityId, ["fileTransformationId"] = transformationId,
        }));

        Assert.Equal(HttpStatusCode.OK, uploaded.StatusCode);
        Assert.Contains($">{fileName}</a>", panel);
        Assert.Contains($">second-{fileName}</a>", panel);
        Assert.Equal(HttpStatusCode.OK, embeddedFile.StatusCode);
    }

    [Fact]
    public async Task ACustomFieldValueSavedThroughTheTestRoomForm_ShowsOnCustomFieldValuesShow()
    {
        var entityId = TestCustomFieldDefinitions.GetTestCustomFieldEntityId(Tenant);
        using (var scope = program.Services.CreateScope())
        {
            var fieldId = scope.ServiceProvider.GetRequiredService<ICustomFieldService>().Add(new AddCustomFieldModel
            {
                CustomFieldEntityId = TestCustomFieldDefinitions.CustomFieldEntityId_TestCustomFieldEntity, Title = "Note", TabName = "Main",
            }, Tenant).Data;
            scope.ServiceProvider.GetRequiredService<ICustomFieldValueService>().AddValuesForEntity(
                [new AddCustomFieldValueModel { CustomFieldId = fieldId, StringValue = "first" }], entityId, Tenant);
        }
        var client = await program.SignedInWithTenantAsync();
        var form = await client.GetStringAsync("/Admin/TestRoom/CustomFields");
        var values = Regex.Matches(form, "name=\"([^\"]+)\" value=\"([^\"]*)\"")
            .ToDictionary(x => x.Groups[1].Value, x => WebUtility.HtmlDecode(x.Groups[2].Value));
        values["CustomFieldWithValues[0].StringValue"] = "saved from the form";
        values["__RequestVerificationToken"] = StartedProgram.Token(form);

        var saved = await client.PostAsync("/Admin/TestRoom/SaveEditCustomFields", new FormUrlEncodedContent(values));

        Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);
        Assert.Contains("StringValue: saved from the form", await client.GetStringAsync("/Admin/TestRoom/CustomFieldValuesShow?entityId=" + entityId));
    }

    [Fact]
    public async Task TheEmbeddedJournal_AddsAnEntryForTheModelsUser_WithoutASignIn()
    {
        var client = program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        var user = new Dictionary<string, string>
        {
            ["TenantId"] = Tenant, ["UserId"] = SharedAuthTestDataHelper.UserId_SuperAdmin,
            ["Token"] = JWTHelper.CreateUserJWT([new Claim("userid", SharedAuthTestDataHelper.UserId_SuperAdmin), new Claim("tid", Tenant)], 5),
        };
        var data = JsonSerializer.Serialize(new Dictionary<string, string>(user) { ["EntityId"] = "order-" + Guid.NewGuid().ToString("N"), ["Type"] = "Order" });
        var page = await client.GetStringAsync("/Admin/Embed/Journal?data=" + Uri.EscapeDataString(data));
        var journalId = Regex.Match(page, "journalId: \"([^\"]+)\"").Groups[1].Value;

        var added = await client.PostAsync("/Admin/Embed/JournalAdd", new FormUrlEncodedContent(new Dictionary<string, string>(user)
        {
            ["journalId"] = journalId, ["markdownContent"] = "Called the customer",
        }));

        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        Assert.Equal("Base Super Admin", JsonDocument.Parse(await added.Content.ReadAsStringAsync()).RootElement.GetProperty("createdByPersonDisplayName").GetString());
        Assert.Contains("data-markdown=\"Called the customer\"", await client.GetStringAsync("/Admin/Embed/Journal?data=" + Uri.EscapeDataString(data)));
    }

    [Fact]
    public async Task AnEmbeddedFileRequest_GetsOnlyFilesOfTheTokensTenant()
    {
        string filePath;
        using (var scope = program.Services.CreateScope())
        {
            filePath = scope.ServiceProvider.GetRequiredService<FileStorageHandler>().GetFileUrl(FileStorageType.AdminHidden, Tenant, $"note-{Guid.NewGuid():N}.txt");
            await scope.ServiceProvider.GetRequiredService<IFileStorageService>().PutAsync(filePath, new MemoryStream("a note"u8.ToArray()), "text/plain");
        }
        var client = program.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        Task<HttpResponseMessage> Get(string tokenTenant, string tenantId) => client.GetAsync($"/Admin/Embed/GetFile?filePath={Uri.EscapeDataString(filePath)}&tenantId={tenantId}&token=" +
            JWTHelper.CreateUserJWT([new Claim("userid", SharedAuthTestDataHelper.UserId_SuperAdmin), new Claim("tid", tokenTenant)], 5));
        const string other = "VP_PelveTix_Tenant_FenteVia";

        var own = await Get(Tenant, Tenant);

        Assert.Equal("a note", await own.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.NotFound, (await Get(other, other)).StatusCode);
        Assert.NotEqual(HttpStatusCode.OK, (await Get(other, Tenant)).StatusCode);
    }

    [Fact]
    public async Task RevealingAnEncryptedValue_WithAnEmptyCodeIsRefused()
    {
        var client = await program.SignedInWithTenantAsync();

        var refused = await client.PostAsync("/Admin/Encryption/GetValue", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["value"] = CryptionHelper.Encrypt("CODE1", "secret")!, ["code"] = "",
        }));

        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        var answer = JsonDocument.Parse(await refused.Content.ReadAsStringAsync()).RootElement;
        Assert.Equal(JsonValueKind.Null, answer.GetProperty("data").ValueKind);
        Assert.NotEmpty(answer.GetProperty("errors").EnumerateArray());
    }
}
