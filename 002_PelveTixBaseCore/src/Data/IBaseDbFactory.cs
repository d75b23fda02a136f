namespace PelveTix.Base.Core.Data;

/// <summary>
/// IBaseDbFactory
/// </summary>
public interface IBaseDbFactory
{
    /// <summary>
    /// Create
    /// </summary>
    IStorage Create();

    /// <summary>
    /// CreateManager
    /// </summary>
    DatabaseManager CreateManager();

}
