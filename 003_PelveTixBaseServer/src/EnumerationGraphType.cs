namespace PelveTix.Base.Server
{
    /// <summary>
    /// The enum graph types in PelveTix.Base.Server namespaces find this class under the name
    /// EnumerationGraphType before GraphQL 8's, and with it GraphQL.NET 2's AddValue(name, description, value).
    /// </summary>
    public class EnumerationGraphType : PelveTix.Shared.Server.EnumerationGraphType
    {
    }
}
