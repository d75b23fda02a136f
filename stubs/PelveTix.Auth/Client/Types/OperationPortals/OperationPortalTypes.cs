// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum ApplicationType
    {
        AdminPortal = 0,
    }

    public enum ApplicationEnvironment
    {
        Development = 0,
        Test = 1,
        Staging = 2,
        Production = 3,
    }
}
