/*
 * Builds a new DatabaseManager from the injected options on every call, with nothing cached or
 * shared. Create returns it as IStorage and CreateManager as the concrete type, so each caller
 * owns the context it gets.
 */
using Microsoft.EntityFrameworkCore;

namespace PelveTix.Base.Core.Data
{
    public class BaseDbFactory : IBaseDbFactory
    {
        public BaseDbFactory(DbContextOptions<DatabaseManager> dbContextOptions)
        {
            _dbContextOptions = dbContextOptions;
        }

        private readonly DbContextOptions<DatabaseManager> _dbContextOptions;

        public IStorage Create()
        {
            var context = new DatabaseManager(_dbContextOptions);

            return context;
        }

        public DatabaseManager CreateManager()
        {
            var context = new DatabaseManager(_dbContextOptions);

            return context;
        }

    }
}
