namespace PelveTix.Base.Server.Code.Syncing.Auth;

/// <summary>
/// The Join(separator) extension that older EF Core versions carried in
/// Microsoft.EntityFrameworkCore.Internal, which the GraphQL query builders call.
/// </summary>
public static class EnumerableJoinExtensions
{
    public static string Join(this IEnumerable<string> source, string separator)
    {
        return string.Join(separator, source);
    }
}
