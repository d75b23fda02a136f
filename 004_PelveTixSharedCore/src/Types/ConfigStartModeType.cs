namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Start mode of a registered or sortable configuration item; None is the unset default.
    /// </summary>
    public enum ConfigStartModeType
    {
        None = 0,
        Active = 1,
        Inactive = 2,
    }
}
