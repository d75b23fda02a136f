/*
 * Resolves which IStorage a caller should use when a transaction handler may be present.
 */
using PelveTix.Shared.Core.Data;

namespace PelveTix.Base.Core.Data;

public class BaseDbTransactionStorageFactory
{
    /// <summary>
    /// Only BaseDbTransactionHandler is supported; any other handler type throws
    /// NotImplementedException.
    /// </summary>
    public static IDbTransactionHandlerStorage Create(IDbTransactionHandler dbTransactionHandler)
    {
        if (dbTransactionHandler is BaseDbTransactionHandler)
            return (BaseDbTransactionHandler)dbTransactionHandler;
        throw new NotImplementedException("TransactionHandler Not implemented!!");
    }

    /// <summary>
    /// When a handler is given, its storage wins over the storage argument, so work joins the
    /// handler's context and transaction.
    /// </summary>
    public static IStorage GetStorage(IStorage storage, IDbTransactionHandler dbTransactionHandler = null)
    {
        if (dbTransactionHandler != null)
            return Create(dbTransactionHandler).GetStorage();
        return storage;
    }
}
