/*
 * Static helpers for raw ADO.NET access to SQL Server beside Entity Framework. They build
 * connections, check whether a table exists, read the active tenants, cache that tenant list for
 * the whole process and probe whether the database can be reached. TableExistsAsync and
 * GetActiveTenantIds open the connection themselves when it is not already open.
 * GetActiveTenantIds closes the connection afterwards, while TableExistsAsync leaves it open. The
 * tenant cache is filled once under a double-checked lock, and no code here refreshes it.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace PelveTix.Base.Core.Data;

public class BaseDbHelper
{
    /// <summary>
    /// Returns the context's own connection rather than a new one, so opening or closing it also
    /// changes the connection the context uses. The cast throws InvalidCastException when the
    /// context is not on the SQL Server provider.
    /// </summary>
    public static SqlConnection CreateConnection(DbContext context)
    {
        return (SqlConnection)context.Database.GetDbConnection();
    }

    public static SqlConnection CreateConnection(string connectionString)
    {
        // The connection starts closed, and the caller owns it and must dispose it.
        return new SqlConnection(connectionString);
    }

    /// <summary>
    /// The default schema "Base" matches the default schema set in DatabaseManager.OnModelCreating.
    /// The connection is left open on return.
    /// </summary>
    public static async Task<bool> TableExistsAsync(SqlConnection connection, string tableName, string schema = "Base")
    {
        if(connection.State != ConnectionState.Open)
            await connection.OpenAsync();
        
        await using var command = connection.CreateCommand();
        command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @schema AND TABLE_NAME = @tableName";
        // A null schema or table name is sent as DBNull; comparing a column to NULL matches no
        // row, so the count is 0 and the method returns false.
        command.Parameters.AddWithValue("@schema", (object?)schema ?? DBNull.Value);
        command.Parameters.AddWithValue("@tableName", (object?)tableName ?? DBNull.Value);
        // COUNT(*) comes back as an int, so the unboxing cast matches; a count of 1 gives true.
        var result = (int)await command.ExecuteScalarAsync();
        return result > 0;
    }
    
    /// <summary>
    /// Returns only tenants with IsActive = 1. Any failure while reading closes the connection and
    /// is rethrown, so callers can tell "no tenants" from "query failed".
    /// </summary>
    public static async Task<IEnumerable<TenantDbModel>> GetActiveTenantIds(SqlConnection connection)
    {
        if(connection.State != ConnectionState.Open)
            await connection.OpenAsync();
        var tenants = new List<TenantDbModel>();
        try
        {
            await using var command = connection.CreateCommand();
            command.CommandText = "SELECT TenantId, Description From [Base].[AllowedTenants] WHERE IsActive = 1";
            var reader = await command.ExecuteReaderAsync();
            while (reader.Read())
            {
                // DBNull.ToString() is the empty string, so a NULL TenantId or Description becomes
                // "" rather than null.
                var tenantId = reader["TenantId"].ToString();
                var description = reader["Description"].ToString();
                tenants.Add(new TenantDbModel() { Id = tenantId, Name = description});
            }
            // The connection is closed on the success path as well, so on return it is closed
            // whatever state it was in when passed in.
            connection.Close();
        }
        catch
        {
            connection.Close();
            throw;
        }
        return tenants;
    }

    /// <summary>
    /// Stays null until the first successful GetCachedActiveTenants call; assigning null to it
    /// again makes the next call query the database again.
    /// </summary>
    public static List<TenantDbModel> ActiveTenants = null!;

    public static object LockObject_TenantIds = new();

    /// <summary>
    /// The outer null check skips the lock once the cache is filled, and the inner check stops a
    /// thread that waited on the lock from querying a second time. The connection string is used
    /// only for the first fill; later calls get the same list whatever string they pass.
    /// </summary>
    public static List<TenantDbModel> GetCachedActiveTenants(string connectionString)
    {
        if (ActiveTenants == null)
        {
            lock (LockObject_TenantIds)
            {
                if (ActiveTenants == null)
                {
                    var tenants = new List<TenantDbModel>();
                    // Blocks on the async query because a lock body cannot await. A failed query
                    // throws and leaves the cache null, so a later call queries again.
                    var result = GetActiveTenantIds(CreateConnection(connectionString)).GetAwaiter().GetResult();
                    tenants.AddRange(result);
                    // Published only after the list is complete, so a thread passing the unlocked
                    // outer check never sees a half-filled list.
                    ActiveTenants = tenants;
                }
            }
        }
        return ActiveTenants;
    }

    /// <summary>
    /// Only SqlException is turned into false; any other exception, such as one from a malformed
    /// connection string, propagates. The finally block closes and disposes the connection in every
    /// case.
    /// </summary>
    public static bool IsDatabaseConnectionUp(string connectionString)
    {
        SqlConnection? sqlConn = null;
        try
        {
            sqlConn = CreateConnection(connectionString);
            sqlConn.Open();
            return sqlConn.State == ConnectionState.Open;
        }
        catch (SqlException)
        {
            return false;
        }
        finally
        {
            if (sqlConn != null)
            {
                if(sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
                sqlConn.Dispose();
            }
        }
    }
}

/// <summary>
/// Id holds the TenantId column and Name the Description column of an AllowedTenants row.
/// </summary>
public class TenantDbModel
{
    public string Id { get; set; }
    public string Name { get; set; }
}
