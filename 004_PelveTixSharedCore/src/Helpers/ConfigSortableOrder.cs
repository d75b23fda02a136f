/*
 * Sort orders for configuration items, with Undefined as the zero default.
 */
namespace PelveTix.Shared.Core.Helpers
{
    public enum ConfigSortableOrder
    {
        Undefined = 0,
        Ascending = 1,
        Descending = 2,
        HighestOrderWithMerge = 3,
    }
}
