namespace PelveTix.Base.Core.Services.FileStorage
{
    /// <summary>
    /// Defines methods for retrieving storage keys.
    /// </summary>
    public interface IKeyManager
    {
        /// <summary>
        /// Retrieves the storage key.
        /// </summary>
        /// <returns>The storage key.</returns>
        string GetKey();
    }
}
