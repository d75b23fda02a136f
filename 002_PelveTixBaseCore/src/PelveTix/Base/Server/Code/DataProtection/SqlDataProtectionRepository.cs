/*
 * Keeps ASP.NET Core data protection key XML in the SQL table [Base].[DataProtectionKeys].
 * GetAllElements parses the Xml column of every row, and StoreElement upserts one element by its
 * friendly name. Each call opens and disposes its own connection, so the only state the calls
 * share is the connection string.
 */
using Microsoft.AspNetCore.DataProtection.Repositories;
using Microsoft.Data.SqlClient;
using System.Xml.Linq;

namespace PelveTix.Base.Server.Code.DataProtection;

public class SqlDataProtectionRepository : IXmlRepository
{
    private readonly string _connectionString;

    public SqlDataProtectionRepository(string connectionString)
    {
        _connectionString = connectionString;
    }

    /// <summary>
    /// Returns every stored key element; an unreachable login throws rather than yielding an
    /// empty collection.
    /// </summary>
    public IReadOnlyCollection<XElement> GetAllElements()
    {
        var result = new List<XElement>();
        using var conn = new SqlConnection(_connectionString);
        using var cmd = new SqlCommand(@"SELECT Xml FROM [Base].[DataProtectionKeys]", conn);
        conn?.Open();
        // Using declarations dispose in reverse order, so the reader closes before the command and
        // the connection.
        using var reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            // Each row must hold well-formed XML; a malformed row throws an XmlException.
            result.Add(XElement.Parse(reader.GetString(0)));
        }
        return result;
    }

    public void StoreElement(XElement element, string friendlyName)
    {
        using var conn = new SqlConnection(_connectionString);
        using var cmd =
            new SqlCommand(
                $@"
MERGE [Base].[DataProtectionKeys] AS t
USING (SELECT @Name AS Name, @Xml AS Xml) AS s
ON t.FriendlyName = s.Name
WHEN MATCHED THEN UPDATE SET Xml = s.Xml
WHEN NOT MATCHED THEN INSERT (FriendlyName, Xml) VALUES (s.Name, s.Xml);",
                conn);
        // A null friendly name becomes a fresh Guid text, so such a key never matches an existing
        // row and is always inserted.
        cmd.Parameters.AddWithValue("@Name", friendlyName ?? Guid.NewGuid().ToString());
        // DisableFormatting writes the element without indentation whitespace.
        cmd.Parameters.AddWithValue("@Xml", element.ToString(SaveOptions.DisableFormatting));
        conn?.Open();
        cmd.ExecuteNonQuery();
    }
}
