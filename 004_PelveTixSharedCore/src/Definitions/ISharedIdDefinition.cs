/*
 * Names an ID definition together with the counter it uses and its format string.
 */
namespace PelveTix.Shared.Core.Definitions
{
    public interface ISharedIdDefinition
    {
        string Name { get; }
        string CounterId { get; }
        string FormatString { get; }

    }
}
