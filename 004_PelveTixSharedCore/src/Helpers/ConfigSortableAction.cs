/*
 * Actions recorded for a sortable configuration item, numbered from 1, so a default zero value
 * matches none of them.
 */
namespace PelveTix.Shared.Core.Helpers
{
    public enum ConfigSortableAction
    {
        Configured = 1,
        Skipped = 2,
        Finished = 3,
        Validated = 4,
        SummedUp = 5,
        Registered = 6,
        Updated = 7,
        Injected = 8,
    }
}
