namespace PelveTix.Base.Core.Data;

/// <summary>
/// IDbTransactionHandlerStorage
/// </summary>
public interface IDbTransactionHandlerStorage
{
    /// <summary>
    /// ApplyContext
    /// </summary>
    /// <param name="storage"></param>
    void ApplyContext(IStorage storage);

    /// <summary>
    /// GetStorage
    /// </summary>
    IStorage GetStorage();
}
