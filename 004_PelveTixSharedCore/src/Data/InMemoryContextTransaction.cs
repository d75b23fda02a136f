/*
 * A no-op IDbContextTransaction. Commit, rollback and dispose, both sync and async, do nothing and
 * return completed tasks at once, so transaction-shaped calls run with nothing to commit or roll
 * back.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Storage;

namespace PelveTix.Shared.Core.Data;

public class InMemoryContextTransaction : IDbContextTransaction
{
    public void Dispose()
    {
    }

    public void Commit()
    {
    }

    public void Rollback()
    {
    }

    public ValueTask DisposeAsync()
    {
        return ValueTask.CompletedTask;
    }

    public Task CommitAsync(CancellationToken cancellationToken = default)
    {
        return Task.CompletedTask;
    }

    public Task RollbackAsync(CancellationToken cancellationToken = default)
    {
        return Task.CompletedTask;
    }

    public Guid TransactionId { get; }
}
