/*
 * Manages a database context created by CreateContext, saves its changes synchronously or
 * asynchronously, and begins an Entity Framework transaction that Transaction then exposes.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Storage;
namespace PelveTix.Shared.Core.Data
{
    public interface IDbTransactionHandler
    {
        void CreateContext();
        void SaveChanges();
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
        IDbContextTransaction BeginTransaction();
        Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default);
        IDbContextTransaction Transaction { get; }
    }
}
