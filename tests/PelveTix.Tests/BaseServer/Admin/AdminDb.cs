using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;

namespace PelveTix.Tests.BaseServer.Admin;

/// <summary>
/// DatabaseManager's model on one in-memory SQLite connection, with a db factory over it for the
/// services that open their own contexts.
/// </summary>
public sealed class AdminDb : IDisposable
{
    private readonly SqliteConnection _connection = new("DataSource=:memory:");

    public AdminDb()
    {
        _connection.Open();
        Options = new DbContextOptionsBuilder<DatabaseManager>().UseSqlite(_connection).Options;
        NewContext().Database.EnsureCreated();
    }

    public DbContextOptions<DatabaseManager> Options { get; }

    public DatabaseManager NewContext() => new(Options);

    public BaseDbFactory Factory() => new(Options);

    public void Dispose() => _connection.Dispose();
}
