using System.Security.Claims;
using GraphQL.Server;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.GraphQLActions.CustomField;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// J17/J47: the custom field fields of the Base schema, answered from the active tenant's data.
/// </summary>
public class GraphQLActionTests
{
    private const string Acme = "AC_PelveTix_Tenant_Acme";

    [Fact]
    public async Task CustomFieldMutationAndQuery_WorkInTheUsersTenant_AndRefuseAnotherTenant()
    {
        using var db = new AdminDb();
        new CustomFieldEntityService(db.NewContext()).Add(new AddCustomFieldEntityModel { CustomFieldEntityId = "E", Name = "Person" });
        var services = new ServiceCollection().AddLogging();
        services.AddGraphQL(options => options.ExposeExceptions = true);
        services.AddTransient<IStorage>(_ => db.NewContext()).AddTransient<ICustomFieldService, CustomFieldService>()
            .AddTransient<CustomFieldAppService>().AddTransient<CustomFieldHandler>()
            .AddTransient<IBaseQuery, CustomFieldQuery>().AddTransient<IBaseMutation, CustomFieldMutation>();
        var provider = services.BuildServiceProvider();
        var executer = provider.GetRequiredService<GraphQL.IDocumentExecuter<GraphQL.Types.ISchema>>();
        var serializer = provider.GetRequiredService<GraphQL.IGraphQLTextSerializer>();
        var user = new ClaimsPrincipal(new ClaimsIdentity([new Claim("tid", Acme), new Claim("userid", "U1")], "test"));
        Task<string> Run(string query, string tenantId) => executer.ExecuteAsync(new GraphQL.ExecutionOptions
        {
            Query = query, RequestServices = provider,
            UserContext = new GraphQLUserContext { User = user, HeaderDictionary = new HeaderDictionary { ["TenantId"] = tenantId } }
        }).ContinueWith(x => serializer.Serialize(x.Result));

        var added = await Run("mutation { addCustomField(input: { customFieldId: \"F1\", customFieldEntityId: \"E\", dataType: INT, fieldType: INPUT, title: \"Shoe size\", fieldNeedToBeAnonymized: false }) { customFieldId customFieldEntityName dataType } }", Acme);
        var listed = await Run("{ customFields(customFieldEntityId: \"E\") { title } }", Acme);
        var refused = await Run("{ customFields(customFieldEntityId: \"E\") { title } }", "BE_PelveTix_Tenant_Beta");

        Assert.Equal("{\"data\":{\"addCustomField\":{\"customFieldId\":\"F1\",\"customFieldEntityName\":\"Person\",\"dataType\":\"INT\"}}}", added);
        Assert.Equal("{\"data\":{\"customFields\":[{\"title\":\"Shoe size\"}]}}", listed);
        Assert.Contains("\"code\":\"UserNoConnectionToTenant\"", refused);
        Assert.Contains("\"data\":{\"customFields\":null}", refused);
    }
}
