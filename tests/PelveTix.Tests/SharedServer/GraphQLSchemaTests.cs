using GraphQL.Server;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Code.Context;
using PelveTix.Shared.Server.GraphQL.Actions;
using PelveTix.Shared.Server.Helpers;
using Xunit;
using CustomFieldAddInputType = PelveTix.Shared.Server.GraphQL.Models.CustomField.CustomFieldAddInputType;
using CustomFieldType = PelveTix.Shared.Server.GraphQL.Models.CustomField.CustomFieldType;
using CustomFieldValueType = PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue.CustomFieldValueType;

namespace PelveTix.Tests.SharedServer;

public class GraphQLSchemaTests
{
    // Written in the form the program's GraphQL actions use.
    private class CustomFieldTestQuery : IBaseQuery, IBaseMutation
    {
        public void Add<T>(ComplexGraphType<T> complexGraphType)
        {
            if (complexGraphType is BaseMutation)
            {
                complexGraphType.Field<BooleanGraphType>("failCustomField", resolve: context => Fail(context));
                complexGraphType.Field<StringGraphType>("addCustomField",
                    arguments: new QueryArguments(new QueryArgument<NonNullGraphType<CustomFieldAddInputType>> { Name = "input" }),
                    resolve: context => Add(context));
                return;
            }
            complexGraphType.Field<CustomFieldType>("customField",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "id" }),
                resolve: context => GetAsync(context));
            complexGraphType.Field<CustomFieldValueType>("customFieldValue",
                resolve: context => new GetCustomFieldValueModel { CustomFieldValueId = "v1", CustomFieldId = "c1", DataType = PelveTix.Auth.Contract.Types.CustomFieldDataType.Decimal, DecimalValue = 2.5m });
        }

        private static Task<GetCustomFieldModel> GetAsync<T>(ResolveFieldContext<T> context) => Task.FromResult(new GetCustomFieldModel
        {
            CustomFieldId = context.GetArgument<string>("id"), CustomFieldEntityId = "e", CustomFieldEntityName = "n", Title = "t", TabName = "tab",
            DataType = CustomFieldDataType.Int, CreatedUtc = new DateTime(2024, 1, 2), ModifiedUtc = new DateTime(2024, 1, 3),
        });

        private static Task<string> Add<T>(ResolveFieldContext<T> context)
        {
            var model = context.GetArgument<AddCustomFieldModel>("input", null!);
            return Task.FromResult(model.Title + ":" + model.DataType + ":" + model.FieldNeedToBeAnonymized);
        }

        private static Task<bool> Fail<T>(ResolveFieldContext<T> context)
        {
            context.SetErrors(new List<string> { "CustomFieldNotFound" });
            return null!;
        }
    }

    [Fact]
    public async Task Schema_ServesTheRegisteredQueriesAndMutations_WithTheirErrorKeys()
    {
        var services = new ServiceCollection().AddLogging().AddHttpContextAccessor();
        services.AddGraphQL(options => options.ExposeExceptions = true)
            .AddUserContextBuilder(http => new GraphQLUserContext { User = http.User, HeaderDictionary = http.Request.Headers });
        services.AddTransient<IBaseQuery, CustomFieldTestQuery>().AddTransient<IBaseMutation, CustomFieldTestQuery>();
        var provider = services.BuildServiceProvider();
        provider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext();
        var executer = provider.GetRequiredService<GraphQL.IDocumentExecuter<ISchema>>();
        var serializer = provider.GetRequiredService<GraphQL.IGraphQLTextSerializer>();

        var query = await executer.ExecuteAsync(new GraphQL.ExecutionOptions { Query = "{ customField(id: \"c1\") { customFieldId dataType createdUtc } }", RequestServices = provider });
        var mutation = await executer.ExecuteAsync(new GraphQL.ExecutionOptions { Query = "mutation { failCustomField }", RequestServices = provider });
        var add = await executer.ExecuteAsync(new GraphQL.ExecutionOptions { RequestServices = provider, Query =
            "mutation { addCustomField(input: { customFieldId: \"c\", customFieldEntityId: \"e\", dataType: DECIMAL, fieldType: INPUT, title: \"T\", fieldNeedToBeAnonymized: true }) }" });
        var value = await executer.ExecuteAsync(new GraphQL.ExecutionOptions { Query = "{ customFieldValue { customFieldValueId type decimalValue } }", RequestServices = provider });

        Assert.Equal("{\"data\":{\"customField\":{\"customFieldId\":\"c1\",\"dataType\":\"INT\",\"createdUtc\":\"2024-01-02T00:00:00\"}}}", serializer.Serialize(query));
        Assert.Contains("\"code\":\"CustomFieldNotFound\"", serializer.Serialize(mutation));
        Assert.Contains("\"data\":{\"failCustomField\":null}", serializer.Serialize(mutation));
        Assert.Equal("{\"data\":{\"addCustomField\":\"T:Decimal:True\"}}", serializer.Serialize(add));
        Assert.Equal("{\"data\":{\"customFieldValue\":{\"customFieldValueId\":\"v1\",\"type\":\"DECIMAL\",\"decimalValue\":2.5}}}", serializer.Serialize(value));
    }
}
