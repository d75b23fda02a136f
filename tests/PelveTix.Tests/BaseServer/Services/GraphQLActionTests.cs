using System.Security.Claims;
using GraphQL.Server;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.GraphQLActions.CustomField;
using PelveTix.Base.Server.GraphQLActions.Export;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Helpers.ExportEntities;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// The Base schema's custom field and export template fields, answered from the
/// active tenant's data.
/// </summary>
public class GraphQLActionTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    private static Func<string, string, Task<string>> Schema(AdminDb db)
    {
        var services = new ServiceCollection().AddLogging();
        services.AddGraphQL(options => options.ExposeExceptions = true);
        services.AddTransient<IStorage>(_ => db.NewContext()).AddTransient<ICustomFieldService, CustomFieldService>()
            .AddTransient<CustomFieldAppService>().AddTransient<CustomFieldHandler>()
            .AddTransient<IBaseQuery, CustomFieldQuery>().AddTransient<IBaseMutation, CustomFieldMutation>()
            .AddTransient<PelveTix.Base.Core.Services.ExportTemplateService>().AddTransient<ExportTemplateAppService>().AddTransient<ExportTemplateHandler>()
            .AddTransient(_ => new ExportTemplateManager(null!, null!))
            .AddTransient<IBaseQuery, ExportTemplateQuery>().AddTransient<IBaseMutation, ExportTemplateMutation>();
        var provider = services.BuildServiceProvider();
        var executer = provider.GetRequiredService<GraphQL.IDocumentExecuter<GraphQL.Types.ISchema>>();
        var serializer = provider.GetRequiredService<GraphQL.IGraphQLTextSerializer>();
        var user = new ClaimsPrincipal(new ClaimsIdentity([new Claim("tid", Acme), new Claim("userid", "U1")], "test"));
        return (query, tenantId) => executer.ExecuteAsync(new GraphQL.ExecutionOptions
        {
            Query = query, RequestServices = provider,
            UserContext = new GraphQLUserContext { User = user, HeaderDictionary = new HeaderDictionary { ["TenantId"] = tenantId } }
        }).ContinueWith(x => serializer.Serialize(x.Result));
    }

    [Fact]
    public async Task CustomFieldMutationAndQuery_WorkInTheUsersTenant_AndRefuseAnotherTenant()
    {
        using var db = new AdminDb();
        new CustomFieldEntityService(db.NewContext()).Add(new AddCustomFieldEntityModel { CustomFieldEntityId = "E", Name = "Person" });
        var run = Schema(db);

        var added = await run("mutation { addCustomField(input: { customFieldId: \"F1\", customFieldEntityId: \"E\", dataType: INT, fieldType: INPUT, title: \"Shoe size\", fieldNeedToBeAnonymized: false }) { customFieldId customFieldEntityName dataType } }", Acme);
        var listed = await run("{ customFields(customFieldEntityId: \"E\") { title } }", Acme);
        var refused = await run("{ customFields(customFieldEntityId: \"E\") { title } }", "BE_PelveTix_Tenant_Beta");

        Assert.Equal("{\"data\":{\"addCustomField\":{\"customFieldId\":\"F1\",\"customFieldEntityName\":\"Person\",\"dataType\":\"INT\"}}}", added);
        Assert.Equal("{\"data\":{\"customFields\":[{\"title\":\"Shoe size\"}]}}", listed);
        Assert.Contains("\"code\":\"UserNoConnectionToTenant\"", refused);
        Assert.Contains("\"data\":{\"customFields\":null}", refused);
    }

    [Fact]
    public async Task ExportTemplates_AreAddedListedWithTheirOwnerAndDeleted()
    {
        using var db = new AdminDb();
        var run = Schema(db);
        string Add(string id, string name, bool userTemplate) =>
            $"mutation {{ addExportTemplate(input: {{ exportTemplateId: \"{id}\", name: \"{name}\", entity: VP_Template_GraphQL, propertyIds: [\"a\", \"b\"], userTemplate: {userTemplate.ToString().ToLower()} }}) }}";

        Assert.Equal("{\"data\":{\"addExportTemplate\":true}}", await run(Add("X1", "Shared", false), Acme));
        Assert.Equal("{\"data\":{\"addExportTemplate\":true}}", await run(Add("X2", "Mine", true), Acme));
        var listed = await run("{ exportTemplates(entity: VP_Template_GraphQL) { exportTemplateId userTemplate } }", Acme);
        // Both templates hold property "a"; the export by properties still answers.
        var data = await run("{ exportTemplateData(entity: VP_Template_GraphQL, propertyIds: [\"a\"]) { name } }", Acme);
        Assert.Equal("{\"data\":{\"deleteExportTemplate\":true}}", await run("mutation { deleteExportTemplate(id: \"X2\") }", Acme));
        var afterDelete = await run("{ exportTemplates(entity: VP_Template_GraphQL) { exportTemplateId } }", Acme);

        Assert.Equal("{\"data\":{\"exportTemplates\":[{\"exportTemplateId\":\"X2\",\"userTemplate\":true},{\"exportTemplateId\":\"X1\",\"userTemplate\":false}]}}", listed);
        Assert.Equal("{\"data\":{\"exportTemplates\":[{\"exportTemplateId\":\"X1\"}]}}", afterDelete);
        Assert.Equal("{\"data\":{\"exportTemplateData\":null}}", data);
    }
}
