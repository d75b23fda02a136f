/*
 * Carries one IStorage for a unit of work and forwards save and begin-transaction calls to it. The
 * storage is either made by the injected factory through CreateContext or handed in through
 * ApplyContext, and one of these must run first, because _storage is null until then. The
 * transaction last begun stays readable through Transaction.
 */
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Shared.Core.Data;

namespace PelveTix.Base.Core.Data;

public class BaseDbTransactionHandler : IDbTransactionHandler, IDbTransactionHandlerStorage
{
    private readonly IBaseDbFactory _baseDbFactory;
    private IStorage _storage;

    public BaseDbTransactionHandler(IBaseDbFactory baseDbFactory)
    {
        _baseDbFactory = baseDbFactory;
    }

    public void CreateContext()
    {
        CreateDbContext();
    }

    public void SaveChanges()
    {
        _storage.SaveChanges();
    }

    public async Task<int> SaveChangesAsync(CancellationToken cancellationToken = default(CancellationToken))
    {
        return await _storage.SaveChangesAsync(cancellationToken);
    }

    public IDbContextTransaction BeginTransaction()
    {
        Transaction = _storage.BeginTransaction();
        return Transaction;
    }

    public async Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = new CancellationToken())
    {
        Transaction = await _storage.BeginTransactionAsync(cancellationToken);
        return Transaction;
    }

    /// <summary>
    /// Null until a transaction is begun, and replaced on each BeginTransaction or
    /// BeginTransactionAsync call; nothing here clears it after commit or rollback.
    /// </summary>
    public IDbContextTransaction Transaction { get; private set; }

    /// <summary>
    /// Replaces the current storage so this handler can share one created elsewhere; the previous
    /// storage is not disposed here.
    /// </summary>
    public void ApplyContext(IStorage storage)
    {
        _storage = storage;
    }

    public IStorage GetStorage()
    {
        return _storage;
    }

    private void CreateDbContext()
    {
        _storage = _baseDbFactory.Create();
    }
}
