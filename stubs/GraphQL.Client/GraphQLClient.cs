// Stands in for GraphQL.Client 1.x's GraphQLClient and GraphQLClientOptions: posts a query as
// JSON ({"query", "variables", "operationName"}) to the endpoint and reads the answer's data and
// errors.
using System.Net.Http.Headers;
using System.Text;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace GraphQL.Client;

public class GraphQLClientOptions
{
}

public class GraphQLClient : IDisposable
{
    private static readonly JsonSerializerSettings RequestSettings = new() { ContractResolver = new CamelCasePropertyNamesContractResolver() };

    private readonly HttpClient _httpClient = new();
    private readonly Uri _endPoint;

    public GraphQLClient(string endPoint, GraphQLClientOptions options)
    {
        _endPoint = new Uri(endPoint);
    }

    /// <summary>
    /// Headers sent with every request, e.g. Authorization.
    /// </summary>
    public HttpRequestHeaders DefaultRequestHeaders => _httpClient.DefaultRequestHeaders;

    /// <summary>
    /// An answer that is not a success status throws with the status and body.
    /// </summary>
    public async Task<GraphQLResponse> PostAsync(GraphQLRequest request)
    {
        using var content = new StringContent(JsonConvert.SerializeObject(request, RequestSettings), Encoding.UTF8, "application/json");
        using var response = await _httpClient.PostAsync(_endPoint, content);
        var body = await response.Content.ReadAsStringAsync();
        if (!response.IsSuccessStatusCode)
        {
            throw new HttpRequestException($"GraphQL request failed ({(int)response.StatusCode}): {body}", null, response.StatusCode);
        }
        return JsonConvert.DeserializeObject<GraphQLResponse>(body);
    }

    public void Dispose()
    {
        _httpClient.Dispose();
    }
}
