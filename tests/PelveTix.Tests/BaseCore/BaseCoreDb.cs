using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Custom.Core.Helpers;

namespace PelveTix.Tests.BaseCore;

/// <summary>
/// A test database made from DatabaseManager's model on SQLite in memory. Every context it hands
/// out shares the one open connection, so they see the same data until the database is disposed.
/// </summary>
public sealed class BaseCoreDb : IDisposable
{
    public const string TenantId = "TEST_Base_Tenant_TestCompany";

    private readonly SqliteConnection _connection = new("DataSource=:memory:");

    public BaseCoreDb()
    {
        _connection.Open();
        NewContext().Database.EnsureCreated();
    }

    public DatabaseManager NewContext() =>
        new(new DbContextOptionsBuilder<DatabaseManager>().UseSqlite(_connection).Options);

    public BaseIdHelper IdHelper() => new(new FriendlyIdCounterService(NewContext()));

    public void Dispose() => _connection.Dispose();
}
