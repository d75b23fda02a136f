// Stands in for Amazon.RegionEndpoint of the AWS SDK (AWSSDK.Core): an AWS region by its system
// name, e.g. "eu-west-1".
namespace Amazon;

public class RegionEndpoint
{
    private RegionEndpoint(string systemName)
    {
        SystemName = systemName;
    }

    public string SystemName { get; }

    public static RegionEndpoint GetBySystemName(string systemName)
    {
        if (string.IsNullOrWhiteSpace(systemName))
        {
            throw new ArgumentException("A region system name is required!", nameof(systemName));
        }

        return new RegionEndpoint(systemName.Trim().ToLowerInvariant());
    }

    public override string ToString() => SystemName;
}
