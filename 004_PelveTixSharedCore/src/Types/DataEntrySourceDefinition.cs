namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Where an entity's data was entered (its SourceType): by a user in the admin pages, or by one
    /// of the syncs from the auth users.
    /// </summary>
    public static class DataEntrySourceDefinition
    {
        public const string User = "User";
        public const string AuthSync = "AuthSync";
        public const string LocalInMemorySync = "LocalInMemorySync";
        public const string LocalSimpleSync = "LocalSimpleSync";

        public static bool IsUserEntered(string? sourceType)
        {
            return sourceType == User;
        }

        /// <summary>
        /// True for data that came from a sync, which keeps the sync source's dates.
        /// </summary>
        public static bool IsSyncable(string? sourceType)
        {
            return sourceType == AuthSync || sourceType == LocalInMemorySync || sourceType == LocalSimpleSync;
        }
    }
}
