/*
 * Extends a sortable configuration item with the mode it starts in and a human-readable
 * description.
 */
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Configuration
{
    public interface IConfigSortableExtended : IConfigSortable
    {
        ConfigStartModeType GetStartMode();
        string GetDescription();
    }
}
