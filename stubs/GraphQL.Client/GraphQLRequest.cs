// Stands in for GraphQL.Client 1.x's request and response models (GraphQL.Common.Request and
// GraphQL.Common.Response).
using Newtonsoft.Json.Linq;

namespace GraphQL.Common.Request
{
    public class GraphQLRequest
    {
        public string Query { get; set; }
        public string OperationName { get; set; }
        public object Variables { get; set; }
    }
}

namespace GraphQL.Common.Response
{
    public class GraphQLResponse
    {
        /// <summary>
        /// The answer's "data" object; null when the server returned none.
        /// </summary>
        public JToken Data { get; set; }
        public GraphQLError[] Errors { get; set; }
    }

    public class GraphQLError
    {
        public string Message { get; set; }
    }
}
