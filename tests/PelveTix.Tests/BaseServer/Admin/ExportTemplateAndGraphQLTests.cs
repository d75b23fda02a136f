using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Microsoft.AspNetCore.Mvc.Testing;
using PelveTix.Base.Server.Helpers.ExportTemplate;
using PelveTix.Shared.Core.Models.ExportTemplate;
using PelveTix.Tests.BaseServer.Start;
using Xunit;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// An export template made from the form's sample entity and its properties exports the
/// sample rows to .xlsx. Through /graphql, advanced filter templates are listed with
/// their terms and updated, and the custom field inputs carry the names the models use.
/// </summary>
public class ExportTemplateAndGraphQLTests(StartedProgram program) : IClassFixture<StartedProgram>
{
    private const string Tenant = "TEST_PelveTix_Tenant_TestCompany";
    private static readonly string[] SampleNames = ["Birdy Nam Nam", "Fisherman", "Quack", "Snacky"];

    private async Task<HttpClient> SignedInWithTenantAsync()
    {
        var client = await program.SignedInWithTenantAsync();
        client.DefaultRequestHeaders.Add("TenantId", Tenant);
        return client;
    }

    private static async Task<string> GraphQLAsync(HttpClient client, string query) =>
        await (await client.PostAsJsonAsync("/graphql", new { query })).Content.ReadAsStringAsync();

    /// <summary>
    /// The first worksheet's cells, row by row.
    /// </summary>
    private static List<List<string>> Cells(byte[] xlsx)
    {
        using var workbook = new XLWorkbook(new MemoryStream(xlsx));
        return workbook.Worksheet(1).RowsUsed().Select(row => row.Cells(1, row.LastCellUsed().Address.ColumnNumber).Select(x => x.GetString()).ToList()).ToList();
    }

    [Fact]
    public async Task ExportTemplate_MadeFromTheFormsEntityAndProperties_ExportsTheSampleRows()
    {
        var client = await SignedInWithTenantAsync();
        Assert.Contains("<option value=\"TestEntityId\">Test Entity</option>", await client.GetStringAsync("/Admin/ExportTemplate/Add"));
        var properties = JsonDocument.Parse(await client.GetStringAsync("/Admin/ExportTemplate/GetPropertiesByEntityId?id=TestEntityId")).RootElement
            .EnumerateArray().ToDictionary(x => x.GetProperty("name").GetString()!, x => x.GetProperty("id").GetString()!);
        var name = "Birds " + Guid.NewGuid().ToString("N");
        var chosen = new[] { "Name", "Date" }.Select(x => new { id = properties[x], name = x, exportTitle = x, isCategory = false, isCustomField = false }).ToList();

        var saved = await client.PostAsJsonAsync("/Admin/ExportTemplate/Save", new
        {
            id = "", entityId = "TestEntityId", name, description = "", isPersonal = false,
            propertiesJson = JsonSerializer.Serialize(chosen.Select(x => x.id)), readablePropertiesJson = JsonSerializer.Serialize(chosen),
        });
        var list = JsonDocument.Parse(await client.GetStringAsync("/Admin/ExportTemplate/GetList")).RootElement.GetProperty("data").EnumerateArray();
        var templateId = list.Single(x => x.GetProperty("name").GetString() == name).GetProperty("exportTemplateId").GetString();
        var byTemplate = Cells(await client.GetByteArrayAsync($"/Admin/ExportTemplate/GenerateExcel?id={templateId}&entityIds=a,b"));
        var all = await (await client.PostAsJsonAsync("/Admin/ExportTemplate/ExportAsExcel", new { entityId = "TestEntityId" })).Content.ReadFromJsonAsync<JsonElement>();
        var allCells = Cells(await client.GetByteArrayAsync($"/Admin/ExportTemplate/GetExcelByGuid?guid={all.GetProperty("guid").GetString()}&fileName=all"));

        Assert.Contains("\"isValid\":true", await saved.Content.ReadAsStringAsync());
        Assert.Equal(["Name", "Date"], byTemplate[0]);
        Assert.Equal(SampleNames, byTemplate.TakeLast(4).Select(x => x[0]));
        Assert.Equal(["2022-09-21", "2022-09-22", "2022-08-10", "2022-07-01"], byTemplate.TakeLast(4).Select(x => x[1]));
        Assert.Equal(["Name", "Date", "Description", "Custom field test"], allCells[0]);
        Assert.Equal(SampleNames, allCells.TakeLast(4).Select(x => x[0]));
    }

    [Fact]
    public async Task ExportTemplateEdit_ShowsTheTemplateOnlyInItsOwnTenant()
    {
        var client = await SignedInWithTenantAsync();
        var name = "Fish " + Guid.NewGuid().ToString("N");
        await client.PostAsJsonAsync("/Admin/ExportTemplate/Save", new
        {
            id = "", entityId = "TestEntityId", name, description = "", isPersonal = false, propertiesJson = "[]", readablePropertiesJson = "[]",
        });
        var list = JsonDocument.Parse(await client.GetStringAsync("/Admin/ExportTemplate/GetList")).RootElement.GetProperty("data").EnumerateArray();
        var templateId = list.Single(x => x.GetProperty("name").GetString() == name).GetProperty("exportTemplateId").GetString();

        var inItsTenant = await client.GetStringAsync($"/Admin/ExportTemplate/Edit?id={templateId}");
        await client.GetAsync("/Admin/AccountLocal/ChoosedTenantSignedIn?tenantId=VP_PelveTix_Tenant_FenteVia&tenantName=FenteVia");
        var inAnotherTenant = await client.GetStringAsync($"/Admin/ExportTemplate/Edit?id={templateId}");

        Assert.Contains(name, inItsTenant);
        Assert.DoesNotContain(name, inAnotherTenant);
    }

    [Fact]
    public void ACategoryPastColumnZ_IsWrittenOverItsColumn()
    {
        var data = new ExportTemplateDataModel { Categories = [new() { Name = "Late", Position = 26, Width = 1 }] };

        Assert.Equal("Late", Cells(new ExportTemplateExcelHandler().BuildExcelDocument(data))[0][26]);
    }

    [Fact]
    public async Task AdvancedFilterTemplate_IsListedWithItsTerms_AndUpdated()
    {
        var client = await SignedInWithTenantAsync();
        var id = "AF" + Guid.NewGuid().ToString("N");
        const string list = "{ advancedFilterTemplates(entity: None) { advancedFilterTemplateId name filter { term has entity } } }";

        var added = await GraphQLAsync(client, $"mutation {{ addAdvancedFilterTemplate(input: {{ advancedFilterTemplateId: \"{id}\", name: \"Reds\", entity: None, filter: [{{ term: \"Color=Red\", has: true, entity: None }}] }}) }}");
        var listed = await GraphQLAsync(client, list);
        var updated = await GraphQLAsync(client, $"mutation {{ updateAdvancedFilterTemplate(input: {{ advancedFilterTemplateId: \"{id}\", name: \"Not blue\", filter: [{{ term: \"Color=Blue\", has: false, entity: None }}] }}) }}");
        var relisted = await GraphQLAsync(client, list);

        Assert.Equal("{\"data\":{\"addAdvancedFilterTemplate\":true}}", added);
        Assert.Contains($"{{\"advancedFilterTemplateId\":\"{id}\",\"name\":\"Reds\",\"filter\":[{{\"term\":\"Color=Red\",\"has\":true,\"entity\":\"None\"}}]}}", listed);
        Assert.Equal("{\"data\":{\"updateAdvancedFilterTemplate\":true}}", updated);
        Assert.Contains($"{{\"advancedFilterTemplateId\":\"{id}\",\"name\":\"Not blue\",\"filter\":[{{\"term\":\"Color=Blue\",\"has\":false,\"entity\":\"None\"}}]}}", relisted);
    }

    [Fact]
    public async Task CustomFieldInputs_UpdateTheFieldsEntity_AndStoreValuesForTheirEntity()
    {
        var client = await SignedInWithTenantAsync();
        var field = "F" + Guid.NewGuid().ToString("N");
        const string entity = "PelveTix_Base_CustomFieldEntityDefinition_General";

        await GraphQLAsync(client, $"mutation {{ addCustomField(input: {{ customFieldId: \"{field}\", customFieldEntityId: \"{entity}\", dataType: STRING, fieldType: INPUT, title: \"Nick\", fieldNeedToBeAnonymized: false }}) {{ customFieldId }} }}");
        var updated = await GraphQLAsync(client, $"mutation {{ updateCustomField(input: {{ customFieldId: \"{field}\", customFieldEntityId: \"{entity}\", dataType: STRING, fieldType: INPUT, title: \"Nickname\", fieldNeedToBeAnonymized: true }}) {{ title fieldNeedToBeAnonymized }} }}");
        var listed = await GraphQLAsync(client, "{ customFields { customFieldId title } }");
        var added = await GraphQLAsync(client, $"mutation {{ addCustomFieldValue(input: {{ customFieldValueId: \"V{field}\", customFieldId: \"{field}\", entityId: \"P1\", dataType: STRING, stringValue: \"Bob\" }}) {{ stringValue }} }}");
        var changed = await GraphQLAsync(client, $"mutation {{ updateCustomFieldValue(input: {{ customFieldValueId: \"V{field}\", customFieldId: \"{field}\", entityId: \"P1\", dataType: STRING, stringValue: \"Robert\" }}) {{ stringValue }} }}");
        var values = await GraphQLAsync(client, "{ customFieldValues(entity: \"P1\") { customFieldValueId stringValue } }");

        Assert.Equal("{\"data\":{\"updateCustomField\":{\"title\":\"Nickname\",\"fieldNeedToBeAnonymized\":true}}}", updated);
        Assert.Contains($"{{\"customFieldId\":\"{field}\",\"title\":\"Nickname\"}}", listed);
        Assert.Equal("{\"data\":{\"addCustomFieldValue\":{\"stringValue\":\"Bob\"}}}", added);
        Assert.Equal("{\"data\":{\"updateCustomFieldValue\":{\"stringValue\":\"Robert\"}}}", changed);
        Assert.Contains($"{{\"customFieldValueId\":\"V{field}\",\"stringValue\":\"Robert\"}}", values);
    }
}
