/*
 * Name, description and sortable type of a custom startup executor, the fields that its validation
 * looks at.
 */
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Shared.Core.Models.CustomExecutor
{
    public interface ICustomStartupExecutorValidationModel
    {
        string Name { get; set; }
        string Description { get; set; }
        ConfigSortableType ConfigSortableType { get; set; }
    }
}
