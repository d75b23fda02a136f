using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Tests.BaseCore;

/// <summary>
/// A test database made from DatabaseManager's model on SQLite in memory. Each context opens its
/// own connection to the one shared in-memory database, which lives while this object holds its
/// first connection open. Transactions are deferred, so two contexts can each hold one as long as
/// only one of them writes (the services pair a transaction handler's context with their own).
/// </summary>
public sealed class BaseCoreDb : IDisposable
{
    public const string TenantId = "TEST_PelveTix_Tenant_TestCompany";

    private readonly SqliteConnection _keepAlive;

    public BaseCoreDb()
    {
        _keepAlive = new SqliteConnection($"Data Source=basecore-{Guid.NewGuid():N};Mode=Memory;Cache=Shared");
        _keepAlive.Open();
        Options = new DbContextOptionsBuilder<DatabaseManager>().UseSqlite(_keepAlive.ConnectionString)
            .AddInterceptors(new DeferredTransactions()).Options;
        NewContext().Database.EnsureCreated();
    }

    public DbContextOptions<DatabaseManager> Options { get; }

    public DatabaseManager NewContext() => new(Options);

    public BaseIdHelper IdHelper() => new(new FriendlyIdCounterService(NewContext()));

    /// <summary>
    /// Hands out transaction handlers on their own context, as the program's instance creator does.
    /// </summary>
    public IInstanceContractBaseCreator TransactionHandlers() => new HandlerCreator(new BaseDbFactory(Options));

    public void Dispose() => _keepAlive.Dispose();

    private sealed class DeferredTransactions : DbTransactionInterceptor
    {
        public override InterceptionResult<DbTransaction> TransactionStarting(DbConnection connection, TransactionStartingEventData eventData, InterceptionResult<DbTransaction> result) =>
            InterceptionResult<DbTransaction>.SuppressWithResult(((SqliteConnection)connection).BeginTransaction(deferred: true));

        public override ValueTask<InterceptionResult<DbTransaction>> TransactionStartingAsync(DbConnection connection, TransactionStartingEventData eventData, InterceptionResult<DbTransaction> result, CancellationToken cancellationToken = default) =>
            ValueTask.FromResult(TransactionStarting(connection, eventData, result));
    }

    private sealed class HandlerCreator(IBaseDbFactory factory) : IInstanceContractBaseCreator
    {
        public IDbTransactionHandler CreateBaseDbTransactionHandler(bool createNewContext = true)
        {
            var handler = new BaseDbTransactionHandler(factory);
            handler.CreateContext();
            return handler;
        }

        public ISearchConfiguration CreateSearchConfiguration(bool createNewContext = true) => throw new NotSupportedException();

        public IAdvancedFilterConfiguration CreateAdvancedFilterConfiguration(bool createNewContext = true) => throw new NotSupportedException();
    }
}
