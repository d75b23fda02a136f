// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Types.FileStorage
{
    /// <summary>
    /// Where a stored file lives. The callers name some kinds in more than one way; those names
    /// are aliases of one value: local public files (Public, Primary, Local, LocalStorage), admin
    /// files hidden from the public (AdminHidden, Admin) and their encrypted form
    /// (AdminHiddenEncrypted, AdminEncrypted, Encrypted).
    /// </summary>
    public enum FileStorageType
    {
        Undefined = 0,
        Public = 1,
        AdminHidden = 2,
        AdminHiddenEncrypted = 3,
        AwsS3StorageFile = 4,

        Primary = Public,
        Local = Public,
        LocalStorage = Public,
        Admin = AdminHidden,
        AdminEncrypted = AdminHiddenEncrypted,
        Encrypted = AdminHiddenEncrypted,
    }
}
