using GraphQL.Types;

namespace PelveTix.Shared.Server
{
    /// <summary>
    /// GraphQL 8's enumeration graph type with GraphQL.NET 2's AddValue(name, description, value).
    /// The enum graph types in PelveTix.Shared.Server namespaces find this class under the name
    /// EnumerationGraphType before the one that `using GraphQL.Types` brings in.
    /// </summary>
    public class EnumerationGraphType : global::GraphQL.Types.EnumerationGraphType
    {
        public void AddValue(string name, string description, object value, string deprecationReason = null)
        {
            Add(name, value, description, deprecationReason);
        }
    }
}
