namespace PelveTix.Shared.Core.Definitions
{
    /// <summary>
    /// Kind of value a setting definition holds. The admin setting list filters on the member
    /// names (Normal, Translation). Normal values are instances of the definition's type, String
    /// values are plain text, Json values are kept as their JSON text, and Translation values are
    /// translation JSON that is merged across the matching levels.
    /// </summary>
    public enum SharedSettingDataType
    {
        Normal = 0,
        Translation = 1,
        String = 2,
        Json = 3,
    }
}
