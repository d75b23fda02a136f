// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// A named part of a module that is ordered among its kind by its sort order (lowest first).
    /// </summary>
    public interface IConfigSortable
    {
        string GetName();
        string GetModuleName();
        double GetSortOrder();
    }
}
