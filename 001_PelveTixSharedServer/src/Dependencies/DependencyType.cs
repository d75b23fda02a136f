namespace PelveTix.Shared.Server.Dependencies
{
    /// <summary>
    /// Tells registration whether a resolver needs physical files or is a normal one.
    /// </summary>
    public enum DependencyType
    {
        Normal = 0,
        // The base module's resolver is a normal one.
        Base = Normal,
        PhysicalFiles = 1,
    }
}
