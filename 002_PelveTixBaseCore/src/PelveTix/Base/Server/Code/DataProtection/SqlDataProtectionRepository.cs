using Microsoft.AspNetCore.DataProtection.Repositories;
using Microsoft.Data.SqlClient;
using System.Xml.Linq;

namespace PelveTix.Base.Server.Code.DataProtection;

public class SqlDataProtectionRepository : IXmlRepository
{
    private readonly string _connectionString;
    /// <summary>
    /// Failures with this text are swallowed, so key reads return an empty list and key writes are
    /// dropped instead of throwing while the login fails.
    /// </summary>
    private const string IgnoreError = "A connection was successfully established with the server, but then an error occurred during the login process";

    public SqlDataProtectionRepository(string connectionString)
    {
        _connectionString = connectionString;
    }

    /// <summary>
    /// Returns every stored key element; an unreachable login yields an empty collection rather
    /// than an exception.
    /// </summary>
    public IReadOnlyCollection<XElement> GetAllElements()
    {
        var result = new List<XElement>();
        try
        {
            using var conn = new SqlConnection(_connectionString);
            using var cmd = new SqlCommand(@"SELECT Xml FROM [Base].[DataProtectionKeys]", conn);
            conn?.Open();
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Each row must hold well-formed XML; a malformed row throws an XmlException,
                // which the SqlException filter does not catch.
                result.Add(XElement.Parse(reader.GetString(0)));
            }
        }
        catch (SqlException ex)
        {
            if (!ex.Message.Contains(IgnoreError))
                throw;
        }
        return result;
    }

    /// <summary>
    /// Upserts by friendly name, so storing the same name twice replaces the earlier XML instead of
    /// adding a second row.
    /// </summary>
    public void StoreElement(XElement element, string friendlyName)
    {
        try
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
            // A null friendly name gets a fresh Guid, so every unnamed key becomes its own row and
            // is never matched by the MERGE.
            cmd.Parameters.AddWithValue("@Name", friendlyName ?? Guid.NewGuid().ToString());
            cmd.Parameters.AddWithValue("@Xml", element.ToString(SaveOptions.DisableFormatting));
            conn?.Open();
            cmd.ExecuteNonQuery();
        }
        catch (SqlException ex)
        {
            if (!ex.Message.Contains(IgnoreError))
                throw;
        }
    }
}
