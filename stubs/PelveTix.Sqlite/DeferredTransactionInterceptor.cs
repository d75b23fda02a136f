// Part of the SQL Server stand-in: starts the Base database's transactions deferred on SQLite.
// The services pair a transaction handler's context with their own, each beginning a transaction;
// SQL Server lets both stand, while SQLite's immediate transactions would lock each other out.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace PelveTix.Sqlite;

public class DeferredTransactionInterceptor : DbTransactionInterceptor
{
    public override InterceptionResult<DbTransaction> TransactionStarting(DbConnection connection, TransactionStartingEventData eventData, InterceptionResult<DbTransaction> result)
    {
        return InterceptionResult<DbTransaction>.SuppressWithResult(((SqliteConnection)connection).BeginTransaction(eventData.IsolationLevel, deferred: true));
    }

    public override ValueTask<InterceptionResult<DbTransaction>> TransactionStartingAsync(DbConnection connection, TransactionStartingEventData eventData, InterceptionResult<DbTransaction> result, CancellationToken cancellationToken = default)
    {
        return ValueTask.FromResult(TransactionStarting(connection, eventData, result));
    }
}
