/*
 * Keeps ASP.NET Core authentication tickets in the Base.AuthenticationTickets SQL table, so the
 * cookie only needs to carry a key. StoreAsync inserts a serialized ticket under a new Guid and
 * returns that Guid as the key. RetrieveAsync, RenewAsync and RemoveAsync look the row up by that
 * key. Each call opens its own connection, which await using disposes when the method ends.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Data.SqlClient;

namespace PelveTix.Base.Core.Data.TicketStore;

/// <summary>
/// Just needed to increase the maxValue of Cookie-Response-Header-Size for Auth-Microservice cookie.
/// Otherwise we get "(0x80070718) ERROR_TOO_MANY_POST"
/// </summary>
public class CustomTicketStore(string connectionString) : ITicketStore
{
    private readonly string _connectionString = connectionString;

    /// <summary>
    /// Opens the connection synchronously before returning it, so callers receive a ready
    /// connection.
    /// </summary>
    private SqlConnection CreateConnection()
    {
        var conn = new SqlConnection(_connectionString);
        conn.Open();
        return conn;
    }

    public async Task<string> StoreAsync(AuthenticationTicket ticket)
    {
        var id = Guid.NewGuid();

        // Tickets without a userid claim are stored with an empty string as UserId.
        var userId = ticket.Principal.FindFirst("userid")?.Value ?? "";

        var serialized = TicketSerializer.Default.Serialize(ticket);

        await using var conn = CreateConnection();
        await using var cmd = conn.CreateCommand();
        cmd.CommandText = @"
INSERT INTO [Base].[AuthenticationTickets] (Id, UserId, Value, LastActivity, Expires)
VALUES (@id, @userId, @value, @lastActivity, @expires)";
        cmd.Parameters.AddWithValue("@id", id);
        cmd.Parameters.AddWithValue("@userId", userId);
        cmd.Parameters.AddWithValue("@value", serialized);
        cmd.Parameters.AddWithValue("@lastActivity", DateTimeOffset.UtcNow);
        // A ticket with no expiry time stores NULL in Expires.
        cmd.Parameters.AddWithValue("@expires", (object?)ticket.Properties.ExpiresUtc ?? DBNull.Value);

        await cmd.ExecuteNonQueryAsync();

        // The Guid's string form is the key that the cookie handler later passes back to the other
        // methods.
        return id.ToString();
    }

    public async Task<AuthenticationTicket?> RetrieveAsync(string key)
    {
        // A key that doesn't parse as a Guid can't match any row, so null is returned without
        // touching the database.
        if (!Guid.TryParse(key, out var guid))
            return null;

        await using var conn = CreateConnection();
        await using var cmd = conn.CreateCommand();
        cmd.CommandText = @"
SELECT Value FROM [Base].[AuthenticationTickets] WHERE Id = @id";
        cmd.Parameters.AddWithValue("@id", guid);

        var result = await cmd.ExecuteScalarAsync();
        // A missing row and a NULL Value both yield null.
        if (result is not byte[] bytes)
            return null;

        // LastActivity is refreshed on every successful read, before the ticket is deserialized.
        await using var updateCmd = conn.CreateCommand();
        updateCmd.CommandText = @"
UPDATE [Base].[AuthenticationTickets] SET LastActivity = @lastActivity WHERE Id = @id";
        updateCmd.Parameters.AddWithValue("@id", guid);
        updateCmd.Parameters.AddWithValue("@lastActivity", DateTimeOffset.UtcNow);
        await updateCmd.ExecuteNonQueryAsync();

        return TicketSerializer.Default.Deserialize(bytes);
    }

    /// <summary>
    /// Replaces the stored ticket, activity time and expiry for an existing key; an unknown Guid
    /// updates no rows and raises no error.
    /// </summary>
    public async Task RenewAsync(string key, AuthenticationTicket ticket)
    {
        if (!Guid.TryParse(key, out var guid))
            return;

        var serialized = TicketSerializer.Default.Serialize(ticket);

        await using var conn = CreateConnection();
        await using var cmd = conn.CreateCommand();
        cmd.CommandText = @"
UPDATE [Base].[AuthenticationTickets]
SET Value = @value, LastActivity = @lastActivity, Expires = @expires
WHERE Id = @id";
        cmd.Parameters.AddWithValue("@id", guid);
        cmd.Parameters.AddWithValue("@value", serialized);
        cmd.Parameters.AddWithValue("@lastActivity", DateTimeOffset.UtcNow);
        cmd.Parameters.AddWithValue("@expires", (object?)ticket.Properties.ExpiresUtc ?? DBNull.Value);

        await cmd.ExecuteNonQueryAsync();
    }

    public async Task RemoveAsync(string key)
    {
        if (!Guid.TryParse(key, out var guid)) return;

        await using var conn = CreateConnection();
        await using var cmd = conn.CreateCommand();
        cmd.CommandText = "DELETE FROM [Base].[AuthenticationTickets] WHERE Id = @id";
        cmd.Parameters.AddWithValue("@id", guid);

        await cmd.ExecuteNonQueryAsync();
    }
}
