/*
 * Transaction handler with no database behind it. Context creation and saving do nothing, and
 * every way of getting a transaction builds a new InMemoryContextTransaction.
 */
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Shared.Core.Data;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
    public class FakeDatabaseTransactionHandler : IDbTransactionHandler
    {
        public void CreateContext()
        {
            
        }

        public void SaveChanges()
        {
            
        }

        public IDbContextTransaction BeginTransaction()
        {
            return new InMemoryContextTransaction();
        }

        /// <summary>
        /// Reports zero saved entries, because nothing is tracked.
        /// </summary>
        public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(0);
        }

        public async Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default)
        {
            // Awaiting an already-finished task completes at once; the token is not observed.
            return await Task.FromResult(new InMemoryContextTransaction());
        }

        /// <summary>
        /// Each read builds a new object, so two reads of Transaction never return the same
        /// instance.
        /// </summary>
        public IDbContextTransaction Transaction 
        { 
            get
            {
                return new InMemoryContextTransaction();
            } 
        }
    }
}
