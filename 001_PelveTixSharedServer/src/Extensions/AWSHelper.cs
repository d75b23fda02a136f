using Amazon;

namespace PelveTix.Shared.Server.Extensions;

/// <summary>
/// Helpers for the AWS clients the e-mail dispatchers build from the mail settings.
/// </summary>
public static class AWSHelper
{
    /// <summary>
    /// The endpoint of a region given by its system name, e.g. "eu-north-1".
    /// </summary>
    public static RegionEndpoint GetByRegion(string regionName)
    {
        return RegionEndpoint.GetBySystemName(regionName);
    }
}
